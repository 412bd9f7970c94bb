/*
 * Exercises group and lockbox record handling as a user would: toolbar clicks through Click, field
 * entry through Type, combo choices through Choose, and key presses and selections on the lockbox
 * grid and tree. Each test starts from freshly reset server data and usually builds group G1 with
 * NewGroup and lockboxes with AddLockbox. It queues a reply in Answers before every step that
 * asks, since a question left unanswered that offers more than OK fails the test. Results are
 * checked against the screen's current rows and a fresh server read through OnServer.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Erp.UI.App.LockboxGroupEntry;
using Ice.Common;
using Ice.Lib.Framework;
using Ice.Lib.Searches;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace LockboxGroupEntry.Tests
{
    /// <summary>The record jobs, driven through the screen's tools, fields, grid and tree.</summary>
    public class RecordTests : ScreenTest
    {
        private MainPanel Main { get { return Find<MainPanel>("mainPanel1"); } }
        private EpiUltraGrid Grid { get { return Find<EpiUltraGrid>("grdLockboxIDList"); } }
        /// <summary>
        /// Group and Lockbox read the row at each view's current position every time they are used,
        /// so they follow navigation.
        /// </summary>
        private DataRow Group { get { return Trans.LockboxGroupView.dataView[Trans.LockboxGroupView.Row].Row; } }
        private DataRow Lockbox { get { return Trans.LockboxView.dataView[Trans.LockboxView.Row].Row; } }

        [Fact]
        public void NewCreatesAGroupOnlyOnTheGroupSheet()
        {
            // Outside the group sheet New adds no group; only after the group sheet is active does
            // it create one.
            Click("NewTool");
            Assert.False(Trans.LockboxGroupView.HasRow);

            Main.ActivateSheet("group");
            Click("NewTool");

            // A new group is marked RowMod A and filled with defaults; FiscalPeriod follows
            // today's month, and Load File stays off for a group that is only new.
            Assert.Equal("A", Group["RowMod"]);
            Assert.Equal("MAIN", Group["Company"]);
            Assert.Equal("USD", Group["BaseCurrencyCode"]);
            Assert.Equal(DateTime.Today, Group["LockboxDate"]);
            Assert.Equal(DateTime.Today.Month, Group["FiscalPeriod"]);
            Assert.Equal("group", FormFunctions.GetActiveSheetKey(Main));
            Assert.True(ToolEnabled("EpiAddNewNEWLB"));
            Assert.False(ToolEnabled("LoadFile"));
        }

        [Fact]
        public void HeaderFieldsRunTheGroupRules()
        {
            Click("EpiAddNewNEWGROUP");
            // Entering the key makes the layout and bank account combos list what the server
            // offers.
            Type("txtKeyField", "G1");
            Assert.Equal(new object[] { "STD", "STD3" }, Find<EpiCombo>("cmbLayoutID").Rows.Cast<UltraGridRow>().Select(r => r.Cells["LayoutID"].Value));
            Assert.Equal(new object[] { "CHK1", "CHK2" }, Find<EpiCombo>("cmbBankAcct").Rows.Cast<UltraGridRow>().Select(r => r.Cells["BankAcctID"].Value));

            Choose("cmbBankAcct", "CHK1");
            Choose("cmbPayMethod", 1);
            Assert.Equal(1, Group["PMUID"]);
            // Switching the bank account resets the chosen pay method to 0 and narrows the pay
            // method list to the single entry listed for CHK2.
            Choose("cmbBankAcct", "CHK2");
            Assert.Equal(0, Group["PMUID"]);
            Assert.Equal(new object[] { 3 }, Find<EpiCombo>("cmbPayMethod").Rows.Cast<UltraGridRow>().Select(r => r.Cells["PMUID"].Value));

            // A date of 2025-03-10 sets FiscalYear 2025 and FiscalPeriod 3; the fiscal year box
            // shows the year but cannot be edited.
            Type("dtePEDate", "2025-03-10");
            Assert.Equal(2025, Group["FiscalYear"]);
            Assert.Equal(3, Group["FiscalPeriod"]);
            Assert.Equal("2025", Find<EpiTextBox>("txtFY").Text);
            Assert.True(Find<EpiTextBox>("txtFY").ReadOnly);

            // Text that is not a date keeps the previous LockboxDate and rewrites the box in short
            // date format.
            Type("dtePEDate", "no date");
            Assert.Equal(new DateTime(2025, 3, 10), Group["LockboxDate"]);
            Assert.Equal(new DateTime(2025, 3, 10).ToShortDateString(), Find<EpiTextBox>("dtePEDate").Text);
        }

        [Fact]
        public void ChangingTheLayoutOfALoadedGroupAsksAndUnloadsItsLockboxes()
        {
            NewGroup("G1");
            AddLockbox("LB1", BankFile(GoodFile));
            LoadFile();
            EpiShape badge = Find<EpiShape>("eshLBStatus");

            // Changing the layout of a group with a loaded lockbox shows changeLayoutWarning and
            // asks; No puts STD back in both the row and the combo and leaves the lockbox loaded.
            Answers.Enqueue(DialogResult.No);
            Choose("cmbLayoutID", "STD3");
            Assert.Equal(ModuleString("changeLayoutWarning"), Messages.Last());
            Assert.Equal("STD", Group["LayoutID"]);
            Assert.Equal("STD", Find<EpiCombo>("cmbLayoutID").Value);
            Assert.True(badge.Visible);
            Assert.True(ServerReady("LB1"));

            // Yes saves STD3 to the server at once and unloads the lockbox, hiding its badge.
            Answers.Enqueue(DialogResult.Yes);
            Choose("cmbLayoutID", "STD3");
            Assert.Equal("STD3", OnServer("G1").LockboxGroup[0]["LayoutID"]);
            Assert.False(ServerReady("LB1"));
            Assert.Equal("STD3", Group["LayoutID"]);
            Assert.False(badge.Visible);
        }

        [Fact]
        public void NewLockboxFromTheMenuTheGridAndTheLockboxSheet()
        {
            NewGroup("G1");
            Click("EpiAddNewNEWLB");
            Assert.Equal("lockboxdetail", FormFunctions.GetActiveSheetKey(Main));
            Assert.Equal("A", Lockbox["RowMod"]);
            Assert.Equal("G1", Lockbox["GroupID"]);
            // A second click while the new lockbox is still pending adds nothing, so the view
            // still holds one row.
            Click("EpiAddNewNEWLB");
            Assert.Equal(1, Trans.LockboxView.dataView.Count);

            Type("txtLockBoxID", "LB1");
            Click("SaveTool");
            Main.ActivateSheet("group");
            // Insert on the group sheet's grid adds a lockbox and moves to the lockbox sheet, as
            // the menu item does.
            Grid.PerformKeyDown(Keys.Insert);
            Assert.Equal(2, Grid.Rows.Count);
            Assert.Equal("A", Lockbox["RowMod"]);
            Assert.Equal("lockboxdetail", FormFunctions.GetActiveSheetKey(Main));

            Type("txtLockBoxID", "LB2");
            Click("SaveTool");
            Click("NewTool");
            Assert.Equal(3, Trans.LockboxView.dataView.Count);
            Assert.Equal("A", Lockbox["RowMod"]);
        }

        [Fact]
        public void SavedGroupIsFoundAgainByItsKey()
        {
            NewGroup("G1");
            AddLockbox("LB1", null);
            // After saving, RowMod is empty and the server holds the chosen bank account.
            Assert.Equal(string.Empty, Group["RowMod"]);
            Assert.Equal("CHK1", OnServer("G1").LockboxGroup[0]["BankAcctID"]);

            // Clear empties the screen and turns off the lockbox tools; entering the key again
            // fetches the group with LB1 current and Load File on.
            Click("ClearTool");
            Assert.False(Trans.LockboxGroupView.HasRow);
            Assert.False(ToolEnabled("EpiAddNewNEWLB"));
            Type("txtKeyField", "G1");

            Assert.Equal("STD", Group["LayoutID"]);
            Assert.Equal("LB1", Trans.CurrentBoxID);
            Assert.True(ToolEnabled("LoadFile"));
        }

        [Fact]
        public void UnknownKeyAsksToCreateTheGroup()
        {
            // An unknown key asks whether to create the group; No leaves the screen without a
            // group, Yes starts a new one with that key.
            Answers.Enqueue(DialogResult.No);
            Type("txtKeyField", "NEW1");
            Assert.False(Trans.LockboxGroupView.HasRow);

            Answers.Enqueue(DialogResult.Yes);
            Type("txtKeyField", "NEW1");
            Assert.Equal("NEW1", Group["GroupID"]);
            Assert.Equal("A", Group["RowMod"]);
        }

        [Fact]
        public void SearchLoadsTheChosenGroupWithItsPostingRules()
        {
            NewGroup("G1");
            // A search hook returning null acts as a cancelled search, so the current group stays.
            SearchDialog.Answer = found => null;
            Main.ActivateSheet("group");
            Find<EpiButton>("btnKeyField").PerformClick();
            Assert.Equal("G1", Trans.CurrentGroupID);

            // The hook picks POSTING1 from the found rows. That group's posting is in process, so
            // it opens with a Danger badge, its load and process tools off and its fields locked,
            // except the key field.
            SearchDialog.Answer = found => found.Select("GroupID = 'POSTING1'")[0];
            Click("PrimarySearchTool");

            Assert.Equal("POSTING1", Trans.CurrentGroupID);
            EpiShape badge = Find<EpiShape>("eshLBGrpStatus");
            Assert.True(badge.Visible);
            Assert.Equal(StatusTypes.Danger, badge.Status);
            Assert.False(ToolEnabled("LoadFile"));
            Assert.False(ToolEnabled("ProcessGroup"));
            Assert.False(Find<EpiCombo>("cmbLayoutID").Enabled);
            Assert.False(Find<EpiTextBox>("txtLBDescription").Enabled);
            Assert.True(Find<EpiTextBox>("txtKeyField").Enabled);
        }

        [Fact]
        public void TreeAndNavigationComboMoveTheCurrentLockbox()
        {
            NewGroup("G1");
            AddLockbox("LB1", null);
            AddLockbox("LB2", null);
            TreeView tree = Find<EpiTreeViewPanel>("epiTreeViewPanel1").EpiTreeView;
            // One root node whose text ends with the group ID, and one child per lockbox.
            Assert.Equal("G1", tree.Nodes.Cast<TreeNode>().Single().Text.Split(' ').Last());
            Assert.Equal(2, tree.Nodes[0].Nodes.Count);

            // Selecting a tree child or setting the navigation combo changes the current lockbox,
            // and the grid's active row follows.
            tree.SelectedNode = tree.Nodes[0].Nodes[0];
            Assert.Equal("LB1", Trans.CurrentBoxID);
            EpiCombo navigation = Find<EpiUltraComboPlus>("navControl").EpiCombo;
            navigation.Value = "LB2";
            Assert.Equal("LB2", Trans.CurrentBoxID);
            Assert.Equal("LB2", Grid.ActiveRow.Cells["LockboxID"].Value);
        }

        [Fact]
        public void DeleteKeyInTheGridAndDeleteToolAskFirst()
        {
            NewGroup("G1");
            AddLockbox("LB1", null);
            AddLockbox("LB2", null);
            Main.ActivateSheet("group");
            // Delete acts on the active grid row, here LB1, and asks first; No keeps both
            // lockboxes on the server.
            Grid.ActiveRow = Grid.Rows[0];

            Answers.Enqueue(DialogResult.No);
            Grid.PerformKeyDown(Keys.Delete);
            Assert.Equal(2, OnServer("G1").Lockbox.Count);
            Answers.Enqueue(DialogResult.Yes);
            Grid.PerformKeyDown(Keys.Delete);
            Assert.Equal(new object[] { "LB2" }, OnServer("G1").Lockbox.Rows.Cast<DataRow>().Select(r => r["LockboxID"]));
            Assert.Equal(1, Grid.Rows.Count);

            // Delete on the group sheet removes the whole group from the server and the screen.
            Main.ActivateSheet("group");
            Answers.Enqueue(DialogResult.Yes);
            Click("DeleteTool");
            Assert.Equal(0, OnServer("G1").LockboxGroup.Count);
            Assert.False(Trans.LockboxGroupView.HasRow);
        }

        [Fact]
        public void EscapeInTheGridAndUndoToolDropPendingChanges()
        {
            NewGroup("G1");
            AddLockbox("LB1", null);
            Type("txtLBDescription", "changed");
            Assert.Equal("changed", Lockbox["Description"]);

            // Escape in the grid drops the pending description change from both the row and its
            // text box.
            Grid.PerformKeyDown(Keys.Escape);
            Assert.Equal(string.Empty, Lockbox["Description"]);
            Assert.Equal(string.Empty, Find<EpiTextBox>("txtLBDescription").Text);

            Click("EpiAddNewNEWLB");
            Assert.Equal(2, Trans.LockboxView.dataView.Count);
            Click("UndoTool");
            Assert.Equal(1, Trans.LockboxView.dataView.Count);
        }

        [Fact]
        public void RefreshShowsWhatTheServerHolds()
        {
            NewGroup("G1");
            AddLockbox("LB1", null);
            // A second adapter changes LB1's description on the server outside this screen, so
            // only Refresh can bring it in.
            Erp.Adapters.LockboxGroupAdapter other = new Erp.Adapters.LockboxGroupAdapter(null);
            other.GetByID("G1");
            other.LockboxGroupData.Lockbox[0]["Description"] = "from elsewhere";
            other.LockboxGroupData.Lockbox[0]["RowMod"] = "U";
            other.Update();

            Click("RefreshTool");

            Assert.Equal("from elsewhere", Find<EpiTextBox>("txtLBDescription").Text);
        }

        [Fact]
        public void ClosingWithPendingChangesAsksAndAFailedSaveKeepsTheWindowOpen()
        {
            NewGroup("G1");
            AddLockbox("LB1", null);
            // The new lockbox reuses the ID LB1, which the server refuses on save.
            Click("EpiAddNewNEWLB");
            Type("txtLockBoxID", "LB1");

            // Cancel at the closing question keeps the window open; Yes tries to save, the refusal
            // lands in Errors as a BusinessObjectException, and the window still stays open.
            Answers.Enqueue(DialogResult.Cancel);
            Form.Close();
            Assert.True(Form.Visible);
            Answers.Enqueue(DialogResult.Yes);
            Form.Close();
            Assert.True(Form.Visible);
            Assert.IsType<BusinessObjectException>(Errors.Single());

            // With a distinct ID the save on close succeeds, the window closes and the server
            // holds both lockboxes.
            Type("txtLockBoxID", "LB2");
            Answers.Enqueue(DialogResult.Yes);
            Form.Close();
            Assert.False(Form.Visible);
            Assert.Equal(2, OnServer("G1").Lockbox.Count);
        }

        [Fact]
        public void MovingAwayFromUnsavedChangesAsksCancelNoOrYes()
        {
            NewGroup("G1");
            AddLockbox("LB1", null);
            AddLockbox("LB2", null);
            Main.ActivateSheet("group");
            Grid.ActiveRow = Grid.Rows[0];
            Type("txtLBDescription", "first");

            // Cancel when leaving an edited lockbox keeps LB1 current and the grid on its row.
            Answers.Enqueue(DialogResult.Cancel);
            Grid.ActiveRow = Grid.Rows[1];
            Assert.Equal("LB1", Trans.CurrentBoxID);
            Assert.Equal("LB1", Grid.ActiveRow.Cells["LockboxID"].Value);

            // No discards the edit and moves on, so the server's description stays empty.
            Answers.Enqueue(DialogResult.No);
            Type("txtKeyField", "POSTING1");
            Assert.Equal("POSTING1", Trans.CurrentGroupID);
            Assert.Equal(string.Empty, OnServer("G1").Lockbox[0]["Description"]);

            Type("txtKeyField", "G1");
            Type("txtLBDescription", "second");
            Answers.Enqueue(DialogResult.Yes);
            Type("txtKeyField", "POSTING1");
            Assert.Equal("POSTING1", Trans.CurrentGroupID);
            Assert.Equal("second", OnServer("G1").Lockbox[0]["Description"]);
        }

        [Fact]
        public void RowRulesFollowTheCurrentRows()
        {
            NewGroup("G1");
            // The group date is editable before any lockbox is saved; Preview is off for the new
            // lockbox before a file is set and saved.
            Assert.True(Find<EpiTextBox>("dtePEDate").Enabled);
            Click("EpiAddNewNEWLB");
            Assert.True(Find<EpiTextBox>("txtLockBoxID").Enabled);
            Assert.False(Find<EpiButton>("btnPreview").Enabled);
            Type("txtLockBoxID", "LB1");
            Type("txtBankFileName", BankFile(GoodFile));
            Click("SaveTool");

            // Once a lockbox with a bank file is saved, its ID locks, Preview turns on, and the
            // group's date and bank account lock.
            Assert.False(Find<EpiTextBox>("txtLockBoxID").Enabled);
            Assert.True(Find<EpiButton>("btnPreview").Enabled);
            Assert.False(Find<EpiTextBox>("dtePEDate").Enabled);
            Assert.False(Find<EpiCombo>("cmbBankAcct").Enabled);

            // After the confirmed delete, the date and bank account are editable again.
            Answers.Enqueue(DialogResult.Yes);
            Click("DeleteTool");
            Assert.True(Find<EpiTextBox>("dtePEDate").Enabled);
            Assert.True(Find<EpiCombo>("cmbBankAcct").Enabled);
        }

        [Fact]
        public void ServerRefusalKeepsTheChangesAndSaysWhy()
        {
            // Starts a new group with the key of a server group whose posting is in process. The
            // save is refused with a message naming it, while the local row keeps RowMod A and its
            // layout.
            Click("EpiAddNewNEWGROUP");
            Type("txtKeyField", "POSTING1");
            Choose("cmbLayoutID", "STD");
            Click("SaveTool");

            Assert.Contains("POSTING1", Assert.IsType<BusinessObjectException>(Errors.Single()).Message);
            Assert.Equal("A", Group["RowMod"]);
            Assert.Equal("STD", Group["LayoutID"]);
            Assert.True((bool)OnServer("POSTING1").LockboxGroup[0]["PostingInProcess"]);
        }
    }
}
