// Stand-in for the host client framework's bound controls (Ice.Lib.Framework): each Epi control
// names "View.Column" in EpiBinding; once the form loads it shows the view's current row, writes an
// edit into the DataRow (a refused edit puts the old value back), and follows the views' notifications,
// the row rules and the columns' ReadOnly flags.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinMaskedEdit;

namespace Ice.Lib.Framework
{
    internal interface IEpiBound
    {
        string EpiBinding { get; }
        void Attach(EpiTransaction trans, EpiDataView view, string column);
        void ShowRow();
    }

    /// <summary>Joins a form's Epi controls to its transaction's views.</summary>
    internal class EpiBinder
    {
        private readonly List<IEpiBound> bound = new List<IEpiBound>();

        public EpiBinder(Control root, EpiTransaction trans)
        {
            foreach (Control control in All(root))
            {
                IEpiBound epi = control as IEpiBound;
                EpiDataView view = ViewOf(trans, epi);
                if (view == null)
                {
                    continue;
                }
                string binding = epi.EpiBinding;
                epi.Attach(trans, view, binding.Contains(".") ? binding.Substring(binding.IndexOf('.') + 1) : null);
                control.Enter += (sender, e) => trans.LastView = view;
                bound.Add(epi);
            }
            foreach (EpiDataView view in trans.EpiDataViews.Values)
            {
                view.EpiViewNotification += (v, args) => ShowAll();
            }
            trans.DataChanged += (sender, e) => ShowAll();
            ShowAll();
        }

        private void ShowAll()
        {
            foreach (IEpiBound epi in bound)
            {
                epi.ShowRow();
            }
        }

        internal static IEnumerable<Control> All(Control root)
        {
            foreach (Control child in root.Controls)
            {
                yield return child;
                foreach (Control inner in All(child))
                {
                    yield return inner;
                }
            }
        }

        private static EpiDataView ViewOf(EpiTransaction trans, IEpiBound epi)
        {
            EpiDataView view = null;
            if (epi != null && !string.IsNullOrEmpty(epi.EpiBinding))
            {
                trans.EpiDataViews.TryGetValue(epi.EpiBinding.Split('.')[0], out view);
            }
            return view;
        }

        /// <summary>The view in use once a sheet shows: the one its controls are bound to, or the
        /// main view where they are bound to several.</summary>
        internal static void SetViewInUse(EpiTransaction trans, Control sheet)
        {
            List<EpiDataView> views = All(sheet).Select(c => ViewOf(trans, c as IEpiBound)).Where(v => v != null).Distinct().ToList();
            trans.LastView = views.Count == 1 ? views[0] : trans.MainDataView;
        }

        /// <summary>A control is disabled with no current row, or while a row rule that names its
        /// column (or its whole view) holds.</summary>
        internal static bool IsDisabled(EpiTransaction trans, EpiDataView view, string column)
        {
            return !view.HasRow || trans.EpiDataViews.Values.Any(owner =>
                owner.RowRules.Any(rule => rule.Actions.Any(a => a.Disables(view.ViewName, column)) && rule.Holds(owner)));
        }

        internal static bool IsReadOnly(EpiDataView view, string column)
        {
            DataColumn col = column == null ? null : view.dataView.Table.Columns[column];
            return col != null && "True".Equals(col.ExtendedProperties["ReadOnly"]);
        }

        /// <summary>Writes an edit into the current row; a refused edit is cancelled, and the
        /// views are notified either way so every control shows the row again.</summary>
        internal static void Write(EpiTransaction trans, EpiDataView view, string column, object value)
        {
            if (!view.HasRow)
            {
                return;
            }
            DataRow row = view.CurrentDataRow;
            object proposed = value == null || (value as string == string.Empty && row.Table.Columns[column].DataType != typeof(string)) ? DBNull.Value : value;
            if (Convert.ToString(row[column]) == Convert.ToString(proposed))
            {
                return;
            }
            try
            {
                row.BeginEdit();
                row[column] = proposed;
                row.EndEdit();
            }
            catch (Exception ex)
            {
                row.CancelEdit();
                if (!(ex is UIException))
                {
                    ExceptionBox.Show(ex);
                }
            }
            int index = row.RowState == DataRowState.Detached ? -1 : IndexOf(view.dataView, row);
            view.Notify(new EpiNotifyArgs(trans, index >= 0 ? index : view.Row, column));
        }

        internal static int IndexOf(DataView dataView, DataRow row)
        {
            for (int i = 0; i < dataView.Count; i++)
            {
                if (dataView[i].Row == row)
                {
                    return i;
                }
            }
            return -1;
        }
    }

    public enum StatusTypes { None, Success, Warning, Danger }

    public class EpiTextBox : TextBox, ISupportInitialize, IEpiBound
    {
        protected EpiTransaction trans;
        protected EpiDataView view;
        protected string column;
        private bool designReadOnly;

        public Infragistics.Win.Appearance Appearance { get; set; }
        public string DBColumn { get; set; }
        public string EpiBinding { get; set; }
        public bool EpiKeyField { get; set; }
        public string EpiLabel { get; set; }
        public string EpiGuid { get; set; }
        public ScrollBars Scrollbars { get { return ScrollBars; } set { ScrollBars = value; } }
        public virtual object Value { get { return Text; } set { Text = Convert.ToString(value); } }

        public void BeginInit() { }
        public void EndInit() { }

        void IEpiBound.Attach(EpiTransaction trans, EpiDataView view, string column)
        {
            this.trans = trans;
            this.view = view;
            this.column = column;
            designReadOnly = ReadOnly;
        }

        public void ShowRow()
        {
            Value = view.HasRow ? view.CurrentDataRow[column] : null;
            Enabled = EpiKeyField || !EpiBinder.IsDisabled(trans, view, column);
            ReadOnly = designReadOnly || EpiBinder.IsReadOnly(view, column);
        }

        /// <summary>An edit is written once the field is left; the key field is the transaction's
        /// to check (ValidateKeyField), so it writes nothing itself.</summary>
        protected override void OnValidated(EventArgs e)
        {
            base.OnValidated(e);
            if (view != null && !EpiKeyField && !ReadOnly)
            {
                EpiBinder.Write(trans, view, column, Value);
            }
        }
    }

    public class EpiDateTimeEditor : EpiTextBox
    {
        public AutoFillDate AutoFillDate { get; set; }
        public DateTime DateTime { get; set; }

        /// <summary>The date shown, or null where there is none (or the text is no date).</summary>
        public override object Value
        {
            get
            {
                DateTime date;
                return System.DateTime.TryParse(Text, out date) ? (object)date : null;
            }
            set
            {
                Text = value is DateTime ? ((DateTime)value).ToShortDateString() : string.Empty;
            }
        }
    }

    public class EpiLabel : Label
    {
        public Infragistics.Win.Appearance Appearance { get; set; }
        public string EpiGuid { get; set; }
    }

    public class EpiGroupBox : GroupBox, ISupportInitialize
    {
        public string EpiGuid { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class EpiButton : Button, IEpiBound
    {
        private EpiTransaction trans;
        private EpiDataView view;
        private string column;

        public string DBColumn { get; set; }
        public string EpiBinding { get; set; }
        public bool EpiKeyField { get; set; }
        public string EpiGuid { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }

        void IEpiBound.Attach(EpiTransaction trans, EpiDataView view, string column)
        {
            this.trans = trans;
            this.view = view;
            this.column = column;
            Click += (sender, e) => trans.ButtonClicked(EpiBinding);
        }

        public void ShowRow()
        {
            Enabled = EpiKeyField || !EpiBinder.IsDisabled(trans, view, column);
        }
    }

    /// <summary>A status badge: its EnabledCaption in a colour for its Status.</summary>
    public class EpiShape : Label
    {
        private StatusTypes status;

        public EpiShape()
        {
            TextAlign = ContentAlignment.MiddleCenter;
        }

        public string DBColumn { get; set; }
        public string EpiGuid { get; set; }
        public object EpiTransaction { get; set; }
        public string EnabledCaption { get { return Text; } set { Text = value; } }

        public StatusTypes Status
        {
            get { return status; }
            set
            {
                status = value;
                BackColor = value == StatusTypes.Success ? Color.LightGreen : value == StatusTypes.Warning ? Color.Gold
                    : value == StatusTypes.Danger ? Color.Salmon : SystemColors.Control;
            }
        }
    }

    /// <summary>A combo listing a business object's rows from the server replacement, with the
    /// designer's filters in force: EpiFilters and EpiFiltersAppend (?{param} taken from
    /// EpiFiltersParams, whose ?[Column] is read from the bound row).</summary>
    public class EpiCombo : UltraCombo, IEpiBound
    {
        private EpiTransaction trans;
        private EpiDataView view;
        private string column;
        private bool showing;

        public EpiCombo()
        {
            ValueChanged += (sender, e) =>
            {
                if (!showing && view != null)
                {
                    EpiBinder.Write(trans, view, column, Value);
                }
            };
        }

        public string DBColumn { get; set; }
        public object EpiAltSearchMethod { get; set; }
        public string EpiBinding { get; set; }
        public string EpiBOName { get; set; }
        public string[] EpiColumns { get; set; }
        public string[] EpiFilters { get; set; }
        public string[] EpiFiltersAppend { get; set; }
        public string[] EpiFiltersParams { get; set; }
        public string[] EpiHiddenColumns { get; set; }
        public string[] EpiHiddenColumnsAppend { get; set; }
        public string EpiLabel { get; set; }
        public string EpiGuid { get; set; }
        public bool RetrieveOnActivate { get; set; }

        public void SetColumnFilter(string[] columns)
        {
            EpiColumns = columns;
        }

        /// <summary>Reads the list again from the server replacement.</summary>
        public void ForceRefreshList()
        {
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            foreach (string param in EpiFiltersParams ?? new string[0])
            {
                string[] pair = param.Split(new[] { '=' }, 2);
                string value = pair[1].Trim();
                if (value.StartsWith("?[") && value.EndsWith("]"))
                {
                    DataRow row = view == null ? null : view.CurrentDataRow;
                    value = row == null ? string.Empty : row[value.Substring(2, value.Length - 3)].ToString();
                }
                parameters[pair[0].Trim()] = value;
            }
            string filter = string.Join(" AND ", (EpiFilters ?? new string[0]).Concat(EpiFiltersAppend ?? new string[0])
                .Select(f => parameters.Aggregate(f, (text, p) => text.Replace("?{" + p.Key + "}", p.Value.Replace("'", "''")))));
            DataTable list = Erp.Server.LockboxServer.GetList(EpiBOName, parameters);
            showing = true;
            object keep = Value;
            DataSource = new DataView(list, filter, null, DataViewRowState.CurrentRows);
            Value = keep;
            showing = false;
        }

        void IEpiBound.Attach(EpiTransaction trans, EpiDataView view, string column)
        {
            this.trans = trans;
            this.view = view;
            this.column = column;
        }

        public void ShowRow()
        {
            ForceRefreshList();
            showing = true;
            Value = view.HasRow ? view.CurrentDataRow[column] : null;
            showing = false;
            Enabled = !EpiBinder.IsDisabled(trans, view, column) && !EpiBinder.IsReadOnly(view, column);
        }
    }

    /// <summary>The navigation combo: lists the view's rows by its column and moves the view's
    /// current row to the one chosen.</summary>
    public class EpiUltraComboPlus : UserControl, IEpiBound
    {
        private EpiTransaction trans;
        private EpiDataView view;
        private bool showing;

        public EpiUltraComboPlus()
        {
            EpiCombo = new EpiCombo { Dock = DockStyle.Fill };
            Controls.Add(EpiCombo);
            EpiCombo.ValueChanged += (sender, e) =>
            {
                if (!showing && view != null && EpiCombo.SelectedRow != null && !trans.MoveRow(view, EpiCombo.SelectedRow.Index))
                {
                    ShowRow();
                }
            };
        }

        public EpiCombo EpiCombo { get; private set; }
        public bool ChangesRows { get; set; }
        public string EpiBinding { get; set; }
        public string EpiGuid { get; set; }
        public EpiStyleSettings EpiStyleSettings { get; set; }

        void IEpiBound.Attach(EpiTransaction trans, EpiDataView view, string column)
        {
            this.trans = trans;
            this.view = view;
            string shown = EpiCombo.EpiColumns != null && EpiCombo.EpiColumns.Length > 0 ? EpiCombo.EpiColumns[0] : column;
            EpiCombo.BindingContext = new BindingContext();
            EpiCombo.DisplayMember = shown;
            EpiCombo.ValueMember = shown;
            EpiCombo.DataSource = view.dataView;
        }

        public void ShowRow()
        {
            showing = true;
            EpiCombo.SelectedRow = view.HasRow && view.Row < EpiCombo.Rows.Count ? EpiCombo.Rows[view.Row] : null;
            showing = false;
        }
    }

    public class EpiUltraGrid : UltraGrid, IEpiBound
    {
        private EpiTransaction trans;
        private EpiDataView view;
        private bool showing;

        public string[] BaseCurrencyCols { get; set; }
        public string[] DisabledColumns { get; set; }
        public string[] DocCurrencyCols { get; set; }
        public string[] PreserveColSettings { get; set; }
        public string EpiBinding { get; set; }
        public string EpiGuid { get; set; }
        public bool IsEpiReadOnly { get { return InnerGrid.ReadOnly; } set { InnerGrid.ReadOnly = value; } }

        void IEpiBound.Attach(EpiTransaction trans, EpiDataView view, string column)
        {
            this.trans = trans;
            this.view = view;
            BindingContext = new BindingContext();
            SetDataBinding(view.dataView, null);
            AfterRowActivate += (sender, e) =>
            {
                // The grid also moves its row while the rows change under it; only a move among
                // the view's rows is the user's.
                DataRowView item = ActiveRow == null ? null : ActiveRow.ListObject as DataRowView;
                if (!showing && item != null && Rows.Count == view.dataView.Count && !trans.MoveRow(view, EpiBinder.IndexOf(view.dataView, item.Row)))
                {
                    ShowRow();
                }
            };
            InnerGrid.KeyDown += (sender, e) => trans.LastView = view;
        }

        public void ShowRow()
        {
            showing = true;
            if (view.HasRow && view.Row < Rows.Count)
            {
                ActiveRow = Rows[view.Row];
            }
            foreach (DataGridViewColumn col in InnerGrid.Columns)
            {
                col.ReadOnly = EpiBinder.IsReadOnly(view, col.DataPropertyName) || EpiBinder.IsDisabled(trans, view, col.DataPropertyName);
            }
            showing = false;
        }
    }

    public class EpiTreeBinding
    {
        public EpiTreeBinding(string binding, int imageIndex)
        {
            Columns = new[] { binding };
            Descriptions = new string[0];
        }

        public EpiTreeBinding(string[] columns, string[] descriptions, int imageIndex)
        {
            Columns = columns;
            Descriptions = descriptions;
        }

        public string[] Columns { get; private set; }
        public string[] Descriptions { get; private set; }
        public string ColumnString { get; set; }
        public bool ColumnCaption { get; set; }

        internal string Caption(DataRow row)
        {
            string column = Columns[0].Substring(Columns[0].IndexOf('.') + 1);
            string label = ColumnCaption ? ColumnString + ": " : Descriptions.Length > 0 ? Descriptions[0] + " " : string.Empty;
            return label + row[column];
        }
    }

    public class EpiTreeView : TreeView
    {
        public EpiTreeBinding[] EpiTreeBindings { get; set; }
    }

    /// <summary>The tree: the loaded groups by their first binding, the current one's child rows by
    /// the second; choosing a node makes its row current.</summary>
    public class EpiTreeViewPanel : UserControl, IEpiBound
    {
        private EpiTransaction trans;
        private bool showing;

        public EpiTreeViewPanel()
        {
            EpiTreeView = new EpiTreeView { Dock = DockStyle.Fill, HideSelection = false };
            Controls.Add(EpiTreeView);
            EpiTreeView.AfterSelect += (sender, e) =>
            {
                Tuple<EpiDataView, int> target = e.Node.Tag as Tuple<EpiDataView, int>;
                if (!showing && target != null && !trans.MoveRow(target.Item1, target.Item2))
                {
                    ShowRow();
                }
            };
        }

        public EpiTreeView EpiTreeView { get; private set; }
        public string EpiGuid { get; set; }
        public bool HasSingleAttachNode { get; set; }
        public EpiTreeBinding[] EpiTreeBindings { get { return EpiTreeView.EpiTreeBindings; } set { EpiTreeView.EpiTreeBindings = value; } }
        public ImageList TreeImages { get { return EpiTreeView.ImageList; } set { EpiTreeView.ImageList = value; } }

        public string EpiBinding
        {
            get { return EpiTreeBindings == null || EpiTreeBindings.Length == 0 ? null : EpiTreeBindings[0].Columns[0]; }
        }

        void IEpiBound.Attach(EpiTransaction trans, EpiDataView view, string column)
        {
            this.trans = trans;
        }

        public void ShowRow()
        {
            showing = true;
            EpiTreeView.BeginUpdate();
            EpiTreeView.Nodes.Clear();
            List<TreeNodeCollection> levels = new List<TreeNodeCollection> { EpiTreeView.Nodes };
            foreach (EpiTreeBinding binding in EpiTreeBindings)
            {
                EpiDataView view = trans.EpiDataViews[binding.Columns[0].Split('.')[0]];
                TreeNodeCollection nodes = levels[levels.Count - 1];
                TreeNode current = null;
                for (int i = 0; i < view.dataView.Count; i++)
                {
                    TreeNode node = nodes.Add(binding.Caption(view.dataView[i].Row));
                    node.Tag = Tuple.Create(view, i);
                    if (i == view.Row)
                    {
                        current = node;
                    }
                }
                if (current == null)
                {
                    break;
                }
                EpiTreeView.SelectedNode = current;
                levels.Add(current.Nodes);
            }
            EpiTreeView.ExpandAll();
            EpiTreeView.EndUpdate();
            showing = false;
        }
    }
}
