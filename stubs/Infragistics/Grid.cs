// Plain stand-in for the control library's grid and combo (Infragistics.Win.UltraWinGrid), built
// on System.Windows.Forms: UltraGrid wraps a DataGridView and UltraCombo a ComboBox. The layout
// settings the designer writes are kept; only column Hidden and header captions take effect.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection.Emit;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// UltraGrid binds its DataSource to the inner DataGridView and, after each binding, matches
    /// Bands[0]'s columns to the grid's columns. UltraCombo lists each item's DisplayMember text in
    /// a ComboBox and maps the selection back to the ValueMember value. Unlike the library, there
    /// are no child bands, no settable cell values and no confirmation prompt when rows are
    /// deleted, and ViewStyle, MaxBandDepth and the Override settings change nothing.
    /// </summary>
    public enum UltraComboStyle { Default, DropDown, DropDownList }
    public enum ViewStyle { SingleBand, MultiBand }
    public enum ViewStyleBand { Vertical, Horizontal, OutlookGroupBy }
    public enum HeaderClickAction { Default, Select, SortSingle, SortMulti, ExternalSortSingle, ExternalSortMulti }
    public enum PerformAutoSizeType { None, VisibleRows, AllRowsInBand }
    public delegate void BeforeRowInsertEventHandler(object sender, BeforeRowInsertEventArgs e);
    public delegate void BeforeRowsDeletedEventHandler(object sender, BeforeRowsDeletedEventArgs e);

    public class BeforeRowInsertEventArgs : CancelEventArgs
    {
    }

    public class BeforeRowsDeletedEventArgs : CancelEventArgs
    {
        public BeforeRowsDeletedEventArgs(UltraGridRow[] rows)
        {
            this.Rows = rows;
        }

        public UltraGridRow[] Rows { get; }
        /// <summary>
        /// This flag is never read here, so no prompt appears, whereas the library asks the user to
        /// confirm while it is true. A delete that is not cancelled removes the DataRowView items
        /// at once.
        /// </summary>
        public bool DisplayPromptMsg { get; set; } = true;
    }

    public class UltraGridOverride
    {
        public HeaderClickAction HeaderClickAction { get; set; }
        public UIElementBorderStyle BorderStyleCell { get; set; }
        public UIElementBorderStyle BorderStyleRow { get; set; }
    }

    public class ColumnHeader
    {
        public int VisiblePosition { get; set; } = -1;

        /// <summary>The header text; without one the bound DataColumn's Caption shows.</summary>
        public string Caption { get; set; }
    }

    public class UltraGridColumn
    {
        private bool hidden;

        public UltraGridColumn(string key)
        {
            this.Key = key;
        }

        public string Key { get; }
        public ColumnHeader Header { get; } = new ColumnHeader();
        public AutoCompleteMode AutoCompleteMode { get; set; }

        /// <summary>On a bound UltraGrid this is the DataGridViewColumn's Visible, inverted.</summary>
        public bool Hidden
        {
            get { return this.hidden; }
            set
            {
                this.hidden = value;
                if (this.GridColumn != null)
                {
                    this.GridColumn.Visible = !value;
                }
            }
        }

        /// <summary>The DataGridView column showing this column, when bound in an UltraGrid.</summary>
        public DataGridViewColumn GridColumn { get; private set; }

        internal void Attach(DataGridViewColumn gridColumn, string defaultCaption)
        {
            this.GridColumn = gridColumn;
            gridColumn.HeaderText = this.Header.Caption ?? defaultCaption;
            gridColumn.Visible = !this.hidden;
        }
    }

    public class UltraGridColumnsCollection : KeyedList<UltraGridColumn>
    {
        internal UltraGridColumnsCollection() : base(c => c.Key)
        {
        }

        public void AddRange(object[] columns) => base.AddRange(columns.OfType<UltraGridColumn>().ToArray());
    }

    public class UltraGridBand
    {
        /// <summary>
        /// parentIndex is ignored, so a band never becomes the child of another band, as it would
        /// in the library.
        /// </summary>
        public UltraGridBand(string key, int parentIndex)
        {
            this.Key = key;
        }

        public string Key { get; internal set; }
        public UltraGridColumnsCollection Columns { get; } = new UltraGridColumnsCollection();
        public bool ColHeadersVisible { get; set; } = true;
        public UltraGridOverride Override { get; } = new UltraGridOverride();
    }

    /// <summary>Bands the designer serialized; their columns' settings (Hidden) apply once bound.</summary>
    public class BandsSerializer
    {
        internal List<UltraGridBand> Bands { get; } = new List<UltraGridBand>();
        public void Add(UltraGridBand band) => this.Bands.Add(band);
    }

    public class UltraGridLayout
    {
        private readonly UltraGridBase owner;

        internal UltraGridLayout(UltraGridBase owner)
        {
            this.owner = owner;
            // There is exactly one band, and an array cannot grow, so the child tables of a
            // DataSet's relations are never shown as bands.
            this.Bands = new[] { new UltraGridBand(string.Empty, -1) };
        }

        /// <summary>Only the band of the bound list, Bands[0].</summary>
        public IList<UltraGridBand> Bands { get; }
        public BandsSerializer BandsSerializer { get; } = new BandsSerializer();
        public int MaxBandDepth { get; set; }
        public UltraGridOverride Override { get; } = new UltraGridOverride();
        public ViewStyle ViewStyle { get; set; }
        public ViewStyleBand ViewStyleBand { get; set; }
        public UIElementBorderStyle BorderStyle { get; set; }
        /// <summary>
        /// sizeHiddenColumns is ignored. Any type other than VisibleRows, None included, sizes by
        /// all cells.
        /// </summary>
        public void PerformAutoResizeColumns(bool sizeHiddenColumns, PerformAutoSizeType autoSizeType) => this.owner.AutoResizeColumns(autoSizeType);

        /// <summary>Makes Bands[0]'s columns the given keys, keeping known and serialized columns' settings.</summary>
        internal void SyncColumns(string bandKey, IEnumerable<string> keys)
        {
            UltraGridBand band = this.Bands[0];
            band.Key = bandKey ?? string.Empty;
            UltraGridBand serialized = this.BandsSerializer.Bands.FirstOrDefault(b => b.Key == band.Key) ?? this.BandsSerializer.Bands.FirstOrDefault();
            List<UltraGridColumn> old = band.Columns.ToList();
            band.Columns.Reset(keys.Select(k => old.FirstOrDefault(c => c.Key == k) ?? serialized?.Columns.Find(k) ?? new UltraGridColumn(k)));
        }
    }

    public class UltraGridCell
    {
        /// <summary>
        /// The value is read once, when the cell is made, and it has no setter, unlike the
        /// library's cell, whose Value can be set to write into the row. The indexer builds a new
        /// cell on each access.
        /// </summary>
        internal UltraGridCell(object value)
        {
            this.Value = value;
        }

        /// <summary>The bound item's value (DBNull stays DBNull).</summary>
        public object Value { get; }
    }

    public class CellsCollection
    {
        private readonly UltraGridRow row;

        internal CellsCollection(UltraGridRow row)
        {
            this.row = row;
        }

        public UltraGridCell this[string key] => new UltraGridCell(UltraGridBase.GetMember(this.row.ListObject, key));
    }

    public class UltraGridRow
    {
        private static Action<DataGridViewBand, bool> setBandVisible;
        private readonly DataGridViewRow gridRow;
        private readonly object listObject;
        private readonly int index;

        internal UltraGridRow(DataGridViewRow gridRow, object listObject, int index)
        {
            this.gridRow = gridRow;
            this.listObject = listObject;
            this.index = index;
            this.Cells = new CellsCollection(this);
        }

        public int Index => this.gridRow?.Index ?? this.index;

        /// <summary>The bound item, e.g. a DataRowView.</summary>
        public object ListObject => this.gridRow != null ? this.gridRow.DataBoundItem : this.listObject;
        public CellsCollection Cells { get; }

        public bool Hidden
        {
            get { return this.gridRow != null && !this.gridRow.Visible; }
            set
            {
                DataGridView grid = this.gridRow?.DataGridView;
                if (grid == null || this.gridRow.Visible == !value)
                {
                    return;
                }
                if (value && grid.CurrentCell != null && grid.CurrentCell.RowIndex == this.gridRow.Index)
                {
                    grid.CurrentCell = null;
                }
                (grid as UltraGrid.GridView)?.Owner.RememberHidden(this.ListObject, value);
                try
                {
                    this.gridRow.Visible = !value;
                }
                catch (InvalidOperationException)
                {
                    // The row at the currency position refuses to hide: set the band state itself.
                    if (setBandVisible == null)
                    {
                        DynamicMethod method = new DynamicMethod("SetBandVisible", null, new[] { typeof(DataGridViewBand), typeof(bool) }, typeof(UltraGridRow).Module, true);
                        ILGenerator il = method.GetILGenerator();
                        il.Emit(OpCodes.Ldarg_0);
                        il.Emit(OpCodes.Ldarg_1);
                        il.Emit(OpCodes.Call, typeof(DataGridViewBand).GetProperty("Visible").GetSetMethod());
                        il.Emit(OpCodes.Ret);
                        setBandVisible = (Action<DataGridViewBand, bool>)method.CreateDelegate(typeof(Action<DataGridViewBand, bool>));
                    }
                    setBandVisible(this.gridRow, !value);
                    grid.Invalidate();
                }
            }
        }
    }

    public class RowsCollection : IEnumerable<UltraGridRow>
    {
        private readonly Func<int> count;
        private readonly Func<int, UltraGridRow> get;

        internal RowsCollection(Func<int> count, Func<int, UltraGridRow> get)
        {
            this.count = count;
            this.get = get;
        }

        public int Count => this.count();
        public UltraGridRow this[int index] => index >= 0 && index < this.count() ? this.get(index) : throw new ArgumentOutOfRangeException(nameof(index));
        public IEnumerator<UltraGridRow> GetEnumerator() => Enumerable.Range(0, this.count()).Select(this.get).ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => this.GetEnumerator();
    }

    /// <summary>What UltraGrid and UltraCombo share: the data source, the layout and the rows.</summary>
    public abstract class UltraGridBase : UserControl, ISupportInitialize
    {
        private object dataSource;
        private string dataMember = string.Empty;
        private bool initializing;

        protected UltraGridBase()
        {
            this.DisplayLayout = new UltraGridLayout(this);
        }

        public UltraGridLayout DisplayLayout { get; }

        public object DataSource
        {
            get { return this.dataSource; }
            set { this.SetDataBinding(value, this.dataMember); }
        }

        public string DataMember
        {
            get { return this.dataMember; }
            set { this.SetDataBinding(this.dataSource, value); }
        }

        public abstract RowsCollection Rows { get; }

        /// <summary>The table behind DataSource and DataMember (a DataSet without member: its first table), or null.</summary>
        protected DataTable BoundTable
        {
            get
            {
                DataTableCollection tables = (this.dataSource as DataSet)?.Tables;
                return tables != null ? (this.dataMember.Length == 0 ? tables.Cast<DataTable>().FirstOrDefault() : tables[this.dataMember])
                    : (this.dataSource as DataView)?.Table ?? this.dataSource as DataTable;
            }
        }

        public void SetDataBinding(object dataSource, string dataMember)
        {
            this.dataSource = dataSource;
            this.dataMember = dataMember ?? string.Empty;
            if (!this.initializing)
            {
                this.Bind();
            }
        }

        public virtual void BeginInit() => this.initializing = true;

        public virtual void EndInit()
        {
            this.initializing = false;
            this.SetDataBinding(this.dataSource, this.dataMember);
        }

        internal virtual void AutoResizeColumns(PerformAutoSizeType autoSizeType)
        {
        }

        internal static bool HasMember(object item, string name)
        {
            DataRowView view = item as DataRowView;
            return !string.IsNullOrEmpty(name) && (view != null ? view.Row.Table.Columns.Contains(name) : item != null && TypeDescriptor.GetProperties(item).Find(name, true) != null);
        }

        internal static object GetMember(object item, string name)
        {
            DataRowView view = item as DataRowView;
            return !HasMember(item, name) ? throw new KeyNotFoundException("No column with key '" + name + "'.")
                : view != null ? view[name] : TypeDescriptor.GetProperties(item).Find(name, true).GetValue(item);
        }

        /// <summary>Binds the control to DataSource and DataMember.</summary>
        protected abstract void Bind();
    }

    public class UltraGrid : UltraGridBase
    {
        private readonly GridView grid;
        private readonly HashSet<object> hiddenItems = new HashSet<object>();
        private int activeIndex = -1;
        private bool binding;

        public UltraGrid()
        {
            this.grid = new GridView(this) { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false };
            this.grid.CurrentCellChanged += (sender, e) => this.CheckActiveRow();
            this.grid.CellEndEdit += this.OnCellEndEdit;
            this.grid.DataError += this.OnDataError;
            this.grid.DataBindingComplete += (sender, e) =>
            {
                this.SyncColumns();
                this.RestoreHiddenRows();
            };
            this.Controls.Add(this.grid);
        }

        public event EventHandler AfterRowActivate;
        public event BeforeRowInsertEventHandler BeforeRowInsert;
        public event BeforeRowsDeletedEventHandler BeforeRowsDeleted;

        /// <summary>The DataGridView that shows the rows.</summary>
        public DataGridView InnerGrid => this.grid;
        public override RowsCollection Rows => new RowsCollection(() => this.grid.Rows.Count, this.RowAt);

        /// <summary>The current row; setting it moves the DataGridView's current cell (and raises AfterRowActivate).</summary>
        public UltraGridRow ActiveRow
        {
            get { return this.grid.CurrentRow == null ? null : this.RowAt(this.grid.CurrentRow.Index); }
            set
            {
                DataGridViewRow row = value == null ? null : this.grid.Rows[value.Index];
                DataGridViewCell cell = row != null && row.Visible ? row.Cells.Cast<DataGridViewCell>().FirstOrDefault(c => c.Visible) : null;
                if (cell != null || row == null)
                {
                    this.grid.CurrentCell = cell;
                }
            }
        }

        /// <summary>Runs a key down through the inner grid as if the key were pressed there.</summary>
        public void PerformKeyDown(Keys key) => this.grid.RaiseKeyDown(new KeyEventArgs(key));
        protected virtual void OnAfterRowActivate(EventArgs e) => this.AfterRowActivate?.Invoke(this, e);
        protected virtual void OnBeforeRowInsert(BeforeRowInsertEventArgs e) => this.BeforeRowInsert?.Invoke(this, e);
        protected virtual void OnBeforeRowsDeleted(BeforeRowsDeletedEventArgs e) => this.BeforeRowsDeleted?.Invoke(this, e);

        protected override void Bind()
        {
            // A DataSet binds through its table: the member's, else the first; a missing table binds nothing.
            bool isSet = this.DataSource is DataSet;
            DataTable table = this.BoundTable;
            this.binding = true;
            this.grid.DataSource = null;
            this.grid.DataMember = isSet ? table?.TableName ?? string.Empty : this.DataMember;
            this.grid.DataSource = isSet && table == null ? null : this.DataSource;
            this.binding = false;
            this.activeIndex = this.grid.CurrentRow?.Index ?? -1;
            this.SyncColumns();
        }

        internal override void AutoResizeColumns(PerformAutoSizeType autoSizeType)
        {
            this.grid.AutoResizeColumns(autoSizeType == PerformAutoSizeType.VisibleRows ? DataGridViewAutoSizeColumnsMode.DisplayedCells : DataGridViewAutoSizeColumnsMode.AllCells);
        }

        /// <summary>After the inner grid's KeyDown: raises this control's KeyDown, then Insert/Delete.</summary>
        private void HandleKey(KeyEventArgs e)
        {
            KeyEventArgs own = new KeyEventArgs(e.KeyData);
            this.OnKeyDown(own);
            e.Handled |= own.Handled;
            if (own.Handled || e.Modifiers != Keys.None)
            {
                return;
            }
            if (e.KeyCode == Keys.Insert)
            {
                e.Handled = true;
                this.OnBeforeRowInsert(new BeforeRowInsertEventArgs());
            }
            else if (e.KeyCode == Keys.Delete && !this.grid.IsCurrentCellInEditMode)
            {
                IEnumerable<DataGridViewRow> selected = this.grid.SelectedRows.Count > 0 ? this.grid.SelectedRows.Cast<DataGridViewRow>() : new[] { this.grid.CurrentRow };
                BeforeRowsDeletedEventArgs args = new BeforeRowsDeletedEventArgs(selected.Where(r => r != null).Select(r => this.RowAt(r.Index)).ToArray());
                e.Handled = args.Rows.Length > 0;
                if (e.Handled)
                {
                    this.OnBeforeRowsDeleted(args);
                    foreach (DataRowView view in args.Cancel ? new DataRowView[0] : args.Rows.Select(r => r.ListObject).OfType<DataRowView>().ToArray())
                    {
                        view.Delete();
                    }
                }
            }
        }

        /// <summary>Rows the grid builds again (when it is shown or bound again) stay hidden.</summary>
        internal void RememberHidden(object item, bool hidden)
        {
            if (hidden)
            {
                this.hiddenItems.Add(HiddenKey(item));
            }
            else
            {
                this.hiddenItems.Remove(HiddenKey(item));
            }
        }

        private void RestoreHiddenRows()
        {
            foreach (UltraGridRow row in this.Rows)
            {
                object key = HiddenKey(row.ListObject);
                row.Hidden = key != null && this.hiddenItems.Contains(key);
            }
        }

        /// <summary>A bound item as the hidden rows know it: a DataRowView by its DataRow, which outlives the view.</summary>
        private static object HiddenKey(object item) => (item as DataRowView)?.Row ?? item;

        private UltraGridRow RowAt(int index)
        {
            DataGridViewRow row = this.grid.Rows[index];
            UltraGridRow wrapper = row.Tag as UltraGridRow;
            if (wrapper == null)
            {
                row.Tag = wrapper = new UltraGridRow(row, null, index);
            }
            return wrapper;
        }

        private void SyncColumns()
        {
            DataTable table = this.BoundTable;
            List<DataGridViewColumn> columns = this.grid.Columns.Cast<DataGridViewColumn>().ToList();
            Func<DataGridViewColumn, string> keyOf = c => string.IsNullOrEmpty(c.DataPropertyName) ? c.Name : c.DataPropertyName;
            this.DisplayLayout.SyncColumns(table?.TableName ?? this.DataMember, columns.Select(keyOf));
            foreach (DataGridViewColumn column in columns)
            {
                string key = keyOf(column);
                string caption = table != null && table.Columns.Contains(key) ? table.Columns[key].Caption : column.HeaderText;
                this.DisplayLayout.Bands[0].Columns[key].Attach(column, caption);
            }
        }

        private void CheckActiveRow()
        {
            int index = this.grid.CurrentRow?.Index ?? -1;
            if (index != this.activeIndex)
            {
                this.activeIndex = index;
                if (!this.binding && index >= 0)
                {
                    this.OnAfterRowActivate(EventArgs.Empty);
                }
            }
        }

        private DataRowView ViewAt(int rowIndex) => rowIndex >= 0 && rowIndex < this.grid.Rows.Count ? this.grid.Rows[rowIndex].DataBoundItem as DataRowView : null;

        /// <summary>Commits the edited row so the table's change events fire; a refused edit is undone.</summary>
        private void OnCellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataRowView view = this.ViewAt(e.RowIndex);
            try
            {
                if (view != null && view.IsEdit)
                {
                    view.EndEdit();
                }
            }
            catch (Exception)
            {
                view.CancelEdit();
            }
        }

        /// <summary>A value the source refused: drop the edit, so the cell shows the old value again.</summary>
        private void OnDataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.ThrowException = false;
            e.Cancel = false;
            this.grid.CancelEdit();
        }

        /// <summary>The inner DataGridView: every key down, and an Escape it eats, also reaches the owner.</summary>
        internal sealed class GridView : DataGridView
        {
            private readonly UltraGrid owner;

            public GridView(UltraGrid owner)
            {
                this.owner = owner;
            }

            internal UltraGrid Owner => this.owner;

            internal void RaiseKeyDown(KeyEventArgs e) => this.OnKeyDown(e);

            protected override void OnKeyDown(KeyEventArgs e)
            {
                base.OnKeyDown(e);
                this.owner.HandleKey(e);
            }

            protected override bool ProcessDialogKey(Keys keyData)
            {
                bool result = base.ProcessDialogKey(keyData);
                if (result && keyData == Keys.Escape)
                {
                    this.OnKeyDown(new KeyEventArgs(keyData));
                }
                return result;
            }
        }
    }

    /// <summary>
    /// This is a single ComboBox showing one text per item, not the library's drop-down grid of
    /// columns, so the settings of Bands[0]'s columns change nothing that is shown.
    /// </summary>
    public class UltraCombo : UltraGridBase
    {
        private readonly ComboBox combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Fill };
        private readonly List<UltraGridRow> rows = new List<UltraGridRow>();
        private IList list;
        private string displayMember = string.Empty;
        private string valueMember = string.Empty;
        private object lastValue;
        private object pendingValue;
        private bool filling;

        public UltraCombo()
        {
            this.combo.SelectedIndexChanged += (sender, e) =>
            {
                if (!this.filling && this.combo.SelectedIndex >= 0)
                {
                    this.pendingValue = null;
                }
                this.CheckValueChanged();
            };
            this.Controls.Add(this.combo);
            this.Height = this.combo.Height;
        }

        /// <summary>Raised when Value changes, by the user or by the Value/SelectedRow/Text setters.</summary>
        public event EventHandler ValueChanged;

        /// <summary>The ComboBox that shows the items.</summary>
        public ComboBox InnerCombo => this.combo;

        public string DisplayMember
        {
            get { return this.displayMember; }
            set { this.displayMember = value ?? string.Empty; this.Refill(); }
        }

        public string ValueMember
        {
            get { return this.valueMember; }
            set { this.valueMember = value ?? string.Empty; this.Refill(); }
        }

        /// <summary>
        /// This is only stored; the inner ComboBox's autocomplete is never set from it.
        /// </summary>
        public AutoCompleteMode AutoCompleteMode { get; set; }

        /// <summary>
        /// Setting Default gives a DropDownList, so the getter never returns Default, whereas the
        /// library gives back the style that was set.
        /// </summary>
        public UltraComboStyle DropDownStyle
        {
            get { return this.combo.DropDownStyle == ComboBoxStyle.DropDown ? UltraComboStyle.DropDown : UltraComboStyle.DropDownList; }
            set { this.combo.DropDownStyle = value == UltraComboStyle.DropDown ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList; }
        }

        public override RowsCollection Rows => new RowsCollection(() => this.rows.Count, i => this.rows[i]);

        /// <summary>The selected item's ValueMember value, or null. A value not (yet) in the list selects
        /// nothing, but is selected once a refill of the list brings it.</summary>
        public object Value
        {
            get { return this.CurrentValue(); }
            set
            {
                int index = this.IndexOfValue(value);
                this.pendingValue = index < 0 && value != null && !(value is DBNull) ? value : null;
                this.Select(index);
            }
        }

        public UltraGridRow SelectedRow
        {
            get { return this.combo.SelectedIndex < 0 ? null : this.rows[this.combo.SelectedIndex]; }
            set
            {
                this.pendingValue = null;
                this.Select(value == null ? -1 : this.rows.FindIndex(r => Equals(r.ListObject, value.ListObject)));
            }
        }

        public override string Text
        {
            get { return this.combo.Text; }
            set
            {
                this.pendingValue = null;
                this.Select(this.rows.FindIndex(r => this.TextOf(r.ListObject) == value));
            }
        }

        protected virtual void OnValueChanged(EventArgs e) => this.ValueChanged?.Invoke(this, e);

        protected override void Bind()
        {
            IBindingList old = this.list as IBindingList;
            if (old != null)
            {
                old.ListChanged -= this.OnListChanged;
            }
            DataTable table = this.BoundTable;
            IListSource source = this.DataSource as IListSource;
            this.list = this.DataSource as DataView ?? (table != null ? table.DefaultView : source != null ? source.GetList() : this.DataSource as IList);
            IBindingList bindingList = this.list as IBindingList;
            if (bindingList != null)
            {
                bindingList.ListChanged += this.OnListChanged;
            }
            this.DisplayLayout.SyncColumns(table?.TableName ?? this.DataMember, table?.Columns.Cast<DataColumn>().Select(c => c.ColumnName) ?? new string[0]);
            this.Refill();
        }

        private void OnListChanged(object sender, ListChangedEventArgs e) => this.Refill();

        /// <summary>Reloads the items from the list, keeping the value (or the pending one) selected.</summary>
        private void Refill()
        {
            object keep = this.pendingValue ?? this.lastValue;
            this.filling = true;
            try
            {
                this.combo.BeginUpdate();
                this.combo.Items.Clear();
                this.rows.Clear();
                foreach (object item in this.list ?? new object[0])
                {
                    this.rows.Add(new UltraGridRow(null, item, this.rows.Count));
                    this.combo.Items.Add(this.TextOf(item));
                }
                this.combo.EndUpdate();
                this.combo.SelectedIndex = this.IndexOfValue(keep);
                if (this.combo.SelectedIndex >= 0)
                {
                    this.pendingValue = null;
                }
            }
            finally
            {
                this.filling = false;
            }
            this.CheckValueChanged();
        }

        private void Select(int index)
        {
            if (this.combo.SelectedIndex != index)
            {
                this.combo.SelectedIndex = index;
            }
        }

        private void CheckValueChanged()
        {
            object value = this.CurrentValue();
            if (!this.filling && !Equals(value, this.lastValue))
            {
                this.lastValue = value;
                this.OnValueChanged(EventArgs.Empty);
            }
        }

        private object CurrentValue()
        {
            int index = this.combo.SelectedIndex;
            return index < 0 || index >= this.rows.Count ? null : this.ValueOf(this.rows[index].ListObject);
        }

        private int IndexOfValue(object value)
        {
            if (value == null || value is DBNull)
            {
                return -1;
            }
            int index = this.rows.FindIndex(r => Equals(this.ValueOf(r.ListObject), value));
            return index >= 0 ? index : this.rows.FindIndex(r => Convert.ToString(this.ValueOf(r.ListObject)) == Convert.ToString(value));
        }

        private object ValueOf(object item) => HasMember(item, this.valueMember) ? GetMember(item, this.valueMember) : (item as DataRowView)?[0] ?? item;

        private string TextOf(object item) => Convert.ToString(HasMember(item, this.displayMember) ? GetMember(item, this.displayMember) : this.ValueOf(item));
    }
}
