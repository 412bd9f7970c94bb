// Stand-in for the host client framework's data views and row rules (Ice.Lib.Framework): a view is a
// DataView over one table with a current row; it tells its listeners when the row moves, keeps a
// child's rows to its parent's current row and evaluates its row rules on every notify.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Ice.Lib.Framework
{
    public delegate void EpiViewNotification(EpiDataView view, EpiNotifyArgs args);

    public class EpiNotifyArgs : EventArgs
    {
        public EpiNotifyArgs(object sender, int row, string column) : this(sender, row, false, column) { }

        public EpiNotifyArgs(object sender, int row, bool changed, string column)
        {
            Sender = sender;
            Row = row;
            Column = column;
            NotifyType = EpiTransaction.NotifyType.Initialize;
        }

        public EpiNotifyArgs(object sender, int row, EpiTransaction.NotifyType type) : this(sender, row, null)
        {
            NotifyType = type;
        }

        public object Sender { get; private set; }
        public int Row { get; private set; }
        public string Column { get; private set; }
        public EpiTransaction.NotifyType NotifyType { get; private set; }
        public bool ChangeGridPropsCurrentRowOnly { get; set; }
    }

    public class EpiDataView : IDisposable
    {
        private readonly List<RowRule> rules = new List<RowRule>();
        private EpiDataView parent;
        private string[] parentFields;
        private string[] childFields;

        public EpiDataView() : this(false, null, null) { }

        public EpiDataView(bool allowAddNew, string addNewKey, string addNewText)
        {
            AddNewKey = addNewKey;
            AddNewText = addNewText;
            Row = -1;
        }

        public string AddNewKey { get; private set; }
        public string AddNewText { get; private set; }
        public string ViewName { get; internal set; }
        public EpiTransaction Transaction { get; internal set; }
        public DataView dataView { get; internal set; }
        public int Row { get; private set; }
        public string Column { get; set; }
        public bool HasRow { get { return Row >= 0 && dataView != null && Row < dataView.Count; } }
        public DataRow CurrentDataRow { get { return HasRow ? dataView[Row].Row : null; } }

        public event EpiViewNotification EpiViewNotification;

        /// <summary>Moves the current row (clamped to the rows there are) and tells the listeners.</summary>
        public void Notify(EpiNotifyArgs args)
        {
            Row = dataView == null || dataView.Count == 0 ? -1 : Math.Max(-1, Math.Min(args.Row, dataView.Count - 1));
            if (EpiViewNotification != null)
            {
                EpiViewNotification(this, args);
            }
        }

        public void SetParentView(EpiDataView parentView, string[] parentFields, string[] childFields)
        {
            parent = parentView;
            this.parentFields = parentFields;
            this.childFields = childFields;
            parent.EpiViewNotification += (view, args) =>
            {
                FilterToParent();
                Notify(new EpiNotifyArgs(args.Sender, HasRow ? Row : 0, EpiTransaction.NotifyType.Initialize));
            };
            FilterToParent();
        }

        /// <summary>Keeps the child's rows to those whose fields match the parent's current row.</summary>
        private void FilterToParent()
        {
            if (parent == null)
            {
                return;
            }
            DataRow parentRow = parent.CurrentDataRow;
            dataView.RowFilter = parentRow == null ? "1 = 0" : string.Join(" AND ", childFields.Select((field, i) =>
                string.Format("{0} = '{1}'", field, parentRow[parentFields[i]].ToString().Replace("'", "''"))));
        }

        public void AddRowRule(RowRule rule)
        {
            rules.Add(rule);
        }

        internal IEnumerable<RowRule> RowRules { get { return rules; } }

        public void Dispose()
        {
            EpiViewNotification = null;
        }
    }

    /// <summary>
    /// This stub offers only equal and not-equal tests, while the real framework's RuleCondition
    /// also has ordered comparisons such as GreaterThan.
    /// </summary>
    public enum RuleCondition { Equals, NotEquals }

    public enum SettingStyle { Disable, ReadOnly }

    public class RowRuleDelegateArgs : EventArgs
    {
        public RowRuleDelegateArgs(EpiDataView view) { View = view; }
        public EpiDataView View { get; private set; }
    }

    public delegate bool RowRuleConditionDelegate2(RowRuleDelegateArgs args);

    /// <summary>A condition on a view's current row with the actions that hold while it is true.</summary>
    public class RowRule
    {
        private readonly string column;
        private readonly RuleCondition condition;
        private readonly RowRuleConditionDelegate2 test;
        private readonly object value;
        private readonly List<RuleAction> actions = new List<RuleAction>();

        public RowRule(string column, RuleCondition condition, object value)
        {
            this.column = column;
            this.condition = condition;
            this.value = value;
        }

        public RowRule(string column, RowRuleConditionDelegate2 condition, object value)
        {
            this.column = column;
            this.test = condition;
            this.value = value;
        }

        public void AddAction(RuleAction action)
        {
            actions.Add(action);
        }

        internal IEnumerable<RuleAction> Actions { get { return actions; } }

        /// <summary>True while the condition holds on the view's current row. A column may name
        /// another view ("View.Column"), read on that view's current row.</summary>
        internal bool Holds(EpiDataView view)
        {
            if (!view.HasRow)
            {
                return false;
            }
            if (test != null)
            {
                return test(new RowRuleDelegateArgs(view));
            }
            EpiDataView source = view;
            string col = column;
            int dot = column.IndexOf('.');
            if (dot > 0)
            {
                source = view.Transaction.EpiDataViews[column.Substring(0, dot)];
                col = column.Substring(dot + 1);
            }
            if (!source.HasRow)
            {
                return false;
            }
            bool equal = string.Equals(source.CurrentDataRow[col].ToString(), Convert.ToString(value), StringComparison.OrdinalIgnoreCase);
            return condition == RuleCondition.Equals ? equal : !equal;
        }
    }

    /// <summary>What a row rule does while it holds: disables the controls bound to a column, or to a
    /// whole view but for the columns left enabled.</summary>
    public class RuleAction
    {
        public string ViewName { get; private set; }
        public string ColumnName { get; private set; }
        public string[] ColumnsLeftEnabled { get; private set; }

        /// <summary>
        /// The style argument is ignored, so ReadOnly disables the control here just as Disable
        /// does. The real framework makes a control with ReadOnly style read-only rather than
        /// disabled.
        /// </summary>
        public static RuleAction AddControlSettings(EpiTransaction trans, string binding, SettingStyle style)
        {
            int dot = binding.IndexOf('.');
            return new RuleAction { ViewName = binding.Substring(0, dot), ColumnName = binding.Substring(dot + 1) };
        }

        public static RuleAction DisableRow(EpiTransaction trans, string viewName)
        {
            return DisableRow(trans, viewName, new string[0]);
        }

        public static RuleAction DisableRow(EpiTransaction trans, string viewName, string[] columnsLeftEnabled)
        {
            return new RuleAction { ViewName = viewName, ColumnsLeftEnabled = columnsLeftEnabled };
        }

        internal bool Disables(string viewName, string columnName)
        {
            if (!string.Equals(viewName, ViewName, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            return ColumnName != null
                ? string.Equals(columnName, ColumnName, StringComparison.OrdinalIgnoreCase)
                : !ColumnsLeftEnabled.Contains(columnName, StringComparer.OrdinalIgnoreCase);
        }
    }
}
