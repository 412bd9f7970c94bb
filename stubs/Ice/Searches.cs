// Stand-in for the host client framework's searches (Ice.Lib.Searches): the options a search
// runs with and the dialog that lists what it found.
using System;
using System.Data;
using System.Windows.Forms;

namespace Ice.Lib.Searches
{
    public enum SearchMode { ShowDialog, AutoSearch }
    public enum SelectMode { SingleSelect, MultiSelect }
    public enum DataSetMode { RowsDataSet, ListDataSet }

    public class SearchOptions
    {
        public SearchOptions(SearchMode mode) { Mode = mode; }
        public SearchMode Mode { get; set; }
        public SelectMode SelectMode { get; set; }
        public DataSetMode DataSetMode { get; set; }
    }

    /// <summary>
    /// The search dialog: lists the rows found and gives back the one chosen, or null when cancelled.
    /// A test or scripted run answers through Answer; unset, a real window is shown.
    /// </summary>
    public static class SearchDialog
    {
        public static Func<DataTable, DataRow> Answer;

        public static DataRow Show(DataTable found, string title)
        {
            if (Answer != null) return Answer(found);
            using (Form form = new Form())
            using (DataGridView grid = new DataGridView())
            {
                form.Text = title;
                form.Size = new System.Drawing.Size(640, 400);
                form.StartPosition = FormStartPosition.CenterParent;
                grid.Dock = DockStyle.Fill;
                grid.ReadOnly = true;
                grid.AllowUserToAddRows = false;
                grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                grid.DataSource = found;
                // Enter or a double click on a row chooses it.
                grid.KeyDown += (sender, e) => form.DialogResult = e.KeyCode == Keys.Enter ? DialogResult.OK : form.DialogResult;
                grid.CellDoubleClick += (sender, e) => form.DialogResult = DialogResult.OK;
                Button ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
                form.Controls.Add(grid);
                form.Controls.Add(ok);
                form.AcceptButton = ok;
                if (form.ShowDialog() != DialogResult.OK || grid.CurrentRow == null) return null;
                return ((DataRowView)grid.CurrentRow.DataBoundItem).Row;
            }
        }
    }
}
