// Stand-in for the host client framework's transaction (Ice.Lib.Framework): the generic record
// handling that a screen's transaction leaves to its base: new, save, delete, undo, refresh, clear,
// key field, search, the views it registers, the status bar text and the save confirmation.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Ice.Lib.Searches;
using Infragistics.Win.UltraWinStatusBar;

namespace Ice.Lib.Framework
{
    public enum TransactionEvent { None, StatusEvent, Closing }

    public class EpiViewChangingArgs : EventArgs
    {
        public EpiViewChangingArgs(EpiDataView view, int newRow)
        {
            View = view;
            NewRow = newRow;
        }

        public EpiDataView View { get; private set; }
        public int NewRow { get; private set; }
        public bool Cancel { get; set; }
    }

    public delegate void EpiViewChanging(EpiViewChangingArgs args);

    public abstract class EpiTransaction : IDisposable
    {
        public enum NotifyType { Initialize, AddRow, DeleteRow, Refresh }

        private readonly Stack<string> statusTexts = new Stack<string>();
        private TransactionEvent currentEvent = TransactionEvent.None;

        protected EpiTransaction(object sender)
        {
            EpiDataViews = new Dictionary<string, EpiDataView>(StringComparer.OrdinalIgnoreCase);
            CoreSession = new Ice.Core.Session();
            Name = GetType().FullName;
            TransactionLoad();
        }

        public string Name { get; set; }
        public Ice.Core.Session CoreSession { get; private set; }
        public object PrimaryAdapter { get; set; }
        public EpiBaseForm EpiBaseForm { get; set; }
        public Dictionary<string, EpiDataView> EpiDataViews { get; private set; }
        public EpiDataView MainDataView { get; set; }
        public string KeyFieldName { get; set; }
        public bool ViewChangeAsRowChange { get; set; }
        public bool DialogReject { get; set; }
        public DialogResult SearchResult { get; set; }
        public UltraStatusPanel StatusPanel { get; set; }

        /// <summary>The view whose controls are in use; Delete works on its current row.</summary>
        public EpiDataView LastView { get; set; }

        public event EpiViewChanging EpiViewChanging;

        /// <summary>Raised when the data changed and the bound controls should show it again.</summary>
        public event EventHandler DataChanged;

        public virtual void TransactionLoad() { }

        protected void loadEpiDataView(EpiDataView view, string name, DataTable table, bool unused)
        {
            view.ViewName = name;
            view.Transaction = this;
            view.dataView = new DataView(table);
            EpiDataViews[name] = view;
        }

        #region adapter methods the screen's transaction fills in

        protected virtual bool adapterUpdate() { return true; }
        protected virtual bool adapterGetByID(string id) { return false; }
        protected virtual bool adapterGetNew() { return false; }
        protected virtual void adapterGetRows(SearchOptions o, ref bool morePages) { }
        protected virtual bool adapterDelete(DataRow dr) { return false; }
        protected virtual void adapterInvokeSearch(SearchOptions o) { }
        protected virtual void adapterClearDataSets() { }
        protected virtual void OnButtonClick(string EpiBinding) { }

        #endregion

        internal void ButtonClicked(string binding)
        {
            OnButtonClick(binding);
        }

        public bool HasChanges()
        {
            return EpiDataViews.Values.Any(v => v.dataView.Table.GetChanges() != null);
        }

        public void SetCurrentEvent(TransactionEvent transactionEvent)
        {
            currentEvent = transactionEvent;
        }

        /// <summary>Asks whether to save where the update is not an explicit save; Cancel stops it,
        /// No sets DialogReject. The current event goes back to none.</summary>
        public bool ConfirmUpdate(bool unused)
        {
            DialogReject = false;
            TransactionEvent pending = currentEvent;
            currentEvent = TransactionEvent.None;
            if (pending == TransactionEvent.None || !HasChanges())
            {
                return true;
            }
            DialogResult answer = EpiMessageBox.Show("Save the changes?", string.Empty, MessageBoxButtons.YesNoCancel);
            if (answer == DialogResult.Cancel)
            {
                return false;
            }
            DialogReject = answer == DialogResult.No;
            return true;
        }

        public bool ConfirmAddNew(bool unused)
        {
            return true;
        }

        public bool isNewRow(EpiDataView view)
        {
            return view.HasRow && view.CurrentDataRow["RowMod"].ToString() == "A";
        }

        /// <summary>Saves the changes; the screen's transaction does it through its adapter.</summary>
        public abstract bool Update();

        public virtual bool GetNew()
        {
            if (!Update() || !adapterGetNew())
            {
                return false;
            }
            MainDataView.Notify(new EpiNotifyArgs(this, MainDataView.dataView.Count - 1, NotifyType.AddRow));
            OnDataChanged();
            return true;
        }

        public virtual bool GetByID(string id)
        {
            bool found = adapterGetByID(id);
            MainDataView.Notify(new EpiNotifyArgs(this, 0, NotifyType.Initialize));
            OnDataChanged();
            return found;
        }

        public virtual bool Delete()
        {
            EpiDataView view = LastView != null && LastView.HasRow ? LastView : MainDataView;
            if (!view.HasRow || EpiMessageBox.Show("Delete the current record?", string.Empty, MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return false;
            }
            bool deleted = adapterDelete(view.CurrentDataRow);
            if (view != MainDataView)
            {
                view.Notify(new EpiNotifyArgs(this, view.Row, NotifyType.DeleteRow));
            }
            else
            {
                LastView = null;
                MainDataView.Notify(new EpiNotifyArgs(this, MainDataView.Row, NotifyType.DeleteRow));
            }
            OnDataChanged();
            return deleted;
        }

        protected void undoChanges()
        {
            foreach (EpiDataView view in EpiDataViews.Values)
            {
                view.dataView.Table.RejectChanges();
            }
            NotifyAll();
        }

        public virtual void Undo()
        {
            undoChanges();
        }

        /// <summary>Reads the current record again from the server, keeping the other views' rows.</summary>
        public virtual void Refresh()
        {
            if (!MainDataView.HasRow)
            {
                return;
            }
            string key = MainDataView.CurrentDataRow[KeyFieldName].ToString();
            Dictionary<EpiDataView, int> rows = EpiDataViews.Values.ToDictionary(v => v, v => v.Row);
            adapterGetByID(key);
            NotifyViews(NotifyType.Refresh, view => view == MainDataView ? 0 : rows[view]);
        }

        public virtual void ClearDataSets()
        {
            adapterClearDataSets();
            NotifyAll();
        }

        public void NotifyAll()
        {
            NotifyViews(NotifyType.Initialize, view => view.HasRow ? view.Row : 0);
        }

        /// <summary>Notifies the main view, then the others, each at the row given; then the bound controls.</summary>
        private void NotifyViews(NotifyType type, Func<EpiDataView, int> rowOf)
        {
            MainDataView.Notify(new EpiNotifyArgs(this, rowOf(MainDataView), type));
            foreach (EpiDataView view in EpiDataViews.Values.Where(v => v != MainDataView))
            {
                view.Notify(new EpiNotifyArgs(this, rowOf(view), type));
            }
            OnDataChanged();
        }

        public virtual void InvokeSearch(SearchOptions opts)
        {
            adapterInvokeSearch(opts);
        }

        /// <summary>The key field's check: an empty or unchanged key is valid; a new record takes the
        /// key; otherwise pending changes are saved (as a move to another record, so the user is
        /// asked) and the key is loaded, or, where none exists, the user may create a record with it.</summary>
        public bool ValidateKeyField(Control keyField)
        {
            string key = keyField.Text.Trim();
            DataRow current = MainDataView.CurrentDataRow;
            if (key.Length == 0 || (current != null && key.Equals(current[KeyFieldName].ToString(), StringComparison.OrdinalIgnoreCase)))
            {
                return true;
            }
            if (isNewRow(MainDataView) && current[KeyFieldName].ToString().Length == 0)
            {
                return SetNewKey(key);
            }
            SetCurrentEvent(TransactionEvent.StatusEvent);
            if (!Update())
            {
                return false;
            }
            if (GetByID(key))
            {
                return true;
            }
            if (EpiMessageBox.Show(string.Format("{0} {1} does not exist. Create it?", KeyFieldName, key), string.Empty, MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return false;
            }
            return GetNew() && SetNewKey(key);
        }

        private bool SetNewKey(string key)
        {
            MainDataView.CurrentDataRow[KeyFieldName] = key;
            MainDataView.Notify(new EpiNotifyArgs(this, MainDataView.Row, KeyFieldName));
            OnDataChanged();
            return true;
        }

        /// <summary>Asks the listeners before the screen moves a view's current row; false when one
        /// of them refuses (a UIException or Cancel).</summary>
        internal bool RaiseViewChanging(EpiDataView view, int newRow)
        {
            if (EpiViewChanging == null)
            {
                return true;
            }
            EpiViewChangingArgs args = new EpiViewChangingArgs(view, newRow);
            try
            {
                EpiViewChanging(args);
            }
            catch (UIException)
            {
                return false;
            }
            return !args.Cancel;
        }

        /// <summary>Moves a view's current row as the screen asks, after asking the listeners.</summary>
        internal bool MoveRow(EpiDataView view, int newRow)
        {
            if (newRow == view.Row)
            {
                return true;
            }
            if (!RaiseViewChanging(view, newRow))
            {
                view.Notify(new EpiNotifyArgs(this, view.Row, NotifyType.Initialize));
                return false;
            }
            LastView = view;
            view.Notify(new EpiNotifyArgs(this, newRow, NotifyType.Initialize));
            return true;
        }

        protected void OnDataChanged()
        {
            if (DataChanged != null)
            {
                DataChanged(this, EventArgs.Empty);
            }
        }

        public void PushStatusText(string text, bool hourGlass)
        {
            statusTexts.Push(StatusPanel == null ? string.Empty : StatusPanel.Text);
            if (StatusPanel != null)
            {
                StatusPanel.Text = text;
            }
        }

        public void PopStatus()
        {
            string text = statusTexts.Count > 0 ? statusTexts.Pop() : string.Empty;
            if (StatusPanel != null)
            {
                StatusPanel.Text = text;
            }
        }

        public IDisposable PushDisposableStatusText(string text, bool hourGlass)
        {
            PushStatusText(text, hourGlass);
            return new StatusScope(this);
        }

        private class StatusScope : IDisposable
        {
            private EpiTransaction owner;

            public StatusScope(EpiTransaction owner) { this.owner = owner; }

            public void Dispose()
            {
                if (owner != null)
                {
                    owner.PopStatus();
                    owner = null;
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        public virtual void Dispose(bool disposing) { }
    }

    public abstract class EpiMultiViewTransaction : EpiTransaction
    {
        protected EpiMultiViewTransaction(object sender) : base(sender) { }
    }
}

namespace Ice.Lib
{
    /// <summary>A transaction that takes a file the host has transferred to the server.</summary>
    public interface IEpiTransactionImport
    {
        void ImportFile(string FileToImport);
    }

    /// <summary>What a transaction offers the host's helpers: its form, status text and session.</summary>
    public interface IEpiTranBehavior
    {
        Ice.Lib.Framework.EpiBaseForm EpiBaseForm { get; set; }
        void PushStatusText(string text, bool hourGlass);
        void PopStatus();
        Ice.Core.Session CoreSession { get; }
    }
}
