/*
 * Drives the screen's bank-file actions the way a user would: choosing a file, previewing its
 * records, loading it and launching processing. Each test first builds group G1 and its lockboxes
 * with NewGroup and AddLockbox. It queues a reply in Answers before any step that asks a question.
 * It then checks both the screen (badges, tools, text boxes) and the server copy read through
 * OnServer or ServerReady.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Erp.UI.App.LockboxGroupEntry;
using Erp.UI.Lib;
using Ice.Lib.Framework;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace LockboxGroupEntry.Tests
{
    /// <summary>The bank file jobs: choose, preview, load, process.</summary>
    public class BankFileTests : ScreenTest
    {
        private static readonly string[] ErrorFile = GoodFile.Select(line => line.StartsWith("6001002") ? "60010020000ABC050CHK0000102CUST002   " : line).ToArray();

        /// <summary>
        /// Keeps GoodFile's first two lines and ends with a trailer, so there are no type-6
        /// records; loading it must leave the lockbox not ready.
        /// </summary>
        private static readonly string[] NoDetailFile = { GoodFile[0], GoodFile[1], "9000002" };

        private EpiShape LockboxBadge { get { return Find<EpiShape>("eshLBStatus"); } }
        private EpiShape GroupBadge { get { return Find<EpiShape>("eshLBGrpStatus"); } }

        [Fact]
        public void ChoosingABankFileChecksItAndReplacingALoadedOneAsks()
        {
            NewGroup("G1");
            AddLockbox("LB1", null);
            string file = BankFile(GoodFile);
            // Captures the filter the browse hook receives, so the test can check that text files
            // are offered.
            string filter = null;
            ImportFileHelper.BrowseAnswer = f => { filter = f; return file; };
            Find<EpiButton>("btnBankFile").PerformClick();
            Assert.Contains("*.txt", filter);
            Assert.Equal(file, Trans.CurrentBoxBankFile);

            // A path that does not exist is refused with the invalidFile message, and both the
            // transaction and the text box keep the earlier file.
            Type("txtBankFileName", file + ".missing");
            Assert.Equal(ModuleString("invalidFile"), Messages.Last());
            Assert.Equal(file, Trans.CurrentBoxBankFile);
            Assert.Equal(file, Find<EpiTextBox>("txtBankFileName").Text);
            Click("SaveTool");
            LoadFile();
            Assert.True(ServerReady("LB1"));

            string other = BankFile(GoodFile);
            ImportFileHelper.BrowseAnswer = f => other;
            // Choosing another file once one is loaded asks first; No leaves the path and the
            // loaded state untouched.
            Answers.Enqueue(DialogResult.No);
            Find<EpiButton>("btnBankFile").PerformClick();
            Assert.Equal(file, Trans.CurrentBoxBankFile);
            Assert.True(ServerReady("LB1"));

            // Yes saves the new path to the server and unloads the lockbox, hiding its badge.
            Answers.Enqueue(DialogResult.Yes);
            Find<EpiButton>("btnBankFile").PerformClick();
            Assert.Equal(other, OnServer("G1").Lockbox[0]["BankFilePath"]);
            Assert.False(ServerReady("LB1"));
            Assert.False(LockboxBadge.Visible);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void PreviewShowsEachRecordTypesColumnsAndRows(bool webClient)
        {
            NewGroup("G1");
            // GoodFile's two check records plus one more, giving three type-6 rows; the appended
            // one supplies the negative amount checked below.
            AddLockbox("LB1", BankFile(GoodFile.Concat(new[] { "6001003000001250-CHK0000103CUST003   " }).ToArray()));
            PreviewForm preview = null;
            string[] headerColumns = null;
            int headerRows = 0;
            // Takes the place of the modal display: it shows the preview without blocking and
            // records the grid as first opened (record type 1 columns, one row). It then switches
            // the record type combo to 6, so the final grid can be checked after the dialog
            // returns.
            EpiBaseForm.ShowDialogAnswer = form =>
            {
                preview = (PreviewForm)form;
                preview.Show();
                headerColumns = VisibleColumns(preview.grdPreview);
                headerRows = VisibleRows(preview.grdPreview).Length;
                ((EpiCombo)preview.Controls.Find("cmbPreviewRecordType", true).Single()).Value = "6";
                return DialogResult.OK;
            };
            // Runs once with the web client setting on and once off; the finally clears it so
            // later tests start without it.
            Environment.SetEnvironmentVariable(FormFunctions.WebClientSetting, webClient ? "1" : null);
            try
            {
                Find<EpiButton>("btnPreview").PerformClick();
            }
            finally
            {
                Environment.SetEnvironmentVariable(FormFunctions.WebClientSetting, null);
            }

            Assert.Equal(new[] { "LineNbr", "1Dest", "1Origin", "1Date", "1Time" }, headerColumns);
            Assert.Equal(1, headerRows);
            Assert.Equal(new[] { "LineNbr", "6Batch", "6Item", "6Amount", "6Check", "6Customer" }, VisibleColumns(preview.grdPreview));
            Assert.Equal(new object[] { 1250m, 300.50m, -12.50m }, VisibleRows(preview.grdPreview).Select(r => r.Cells["6Amount"].Value));
            Assert.False(EpiBaseForm.IsEpiReadOnly);
        }

        private static string[] VisibleColumns(UltraGrid grid)
        {
            // Reads band 0 only, in the column collection's order, skipping hidden columns.
            return grid.DisplayLayout.Bands[0].Columns.Cast<UltraGridColumn>().Where(c => !c.Hidden).Select(c => c.Key).ToArray();
        }

        private static UltraGridRow[] VisibleRows(UltraGrid grid)
        {
            return grid.Rows.Cast<UltraGridRow>().Where(r => !r.Hidden).ToArray();
        }

        [Fact]
        public void LoadingAGoodFileShowsLoadedAndAReloadIsAskedFirst()
        {
            NewGroup("G1");
            AddLockbox("LB1", BankFile(GoodFile));

            // LoadFile returns the texts of the plain message boxes shown during the load; a good
            // file produces exactly one, naming the lockbox.
            Assert.Contains("LB1", LoadFile().Single());

            Assert.Equal(StatusTypes.Success, LockboxBadge.Status);
            Assert.True(LockboxBadge.Visible);
            Assert.Equal(StatusTypes.Success, GroupBadge.Status);
            Assert.True(ToolEnabled("ProcessGroup"));
            Assert.Equal(new DateTime(2024, 5, 15), OnServer("G1").Lockbox[0]["TransmissionDate"]);

            // Loading the same file again asks first; No loads nothing, so no window message
            // appears.
            Answers.Enqueue(DialogResult.No);
            Assert.Empty(LoadFile());
            Assert.Equal(ModuleString("fileAlreadyLoaded"), Messages.Last());
        }

        [Fact]
        public void FilesWithErrorsOrNoDetailShowTheirBadges()
        {
            NewGroup("G1");
            AddLockbox("LB1", BankFile(ErrorFile));
            AddLockbox("LB2", BankFile(NoDetailFile));

            // AddLockbox leaves LB2 current, so this load reads the file without detail records,
            // giving a Danger badge and keeping Process Group off.
            LoadFile();
            Assert.Equal(StatusTypes.Danger, LockboxBadge.Status);
            Assert.False(ServerReady("LB2"));
            Assert.False(ToolEnabled("ProcessGroup"));

            // Moving to LB1 makes the next load use the error file, whose bad fourth line yields a
            // Warning on both badges.
            Find<EpiUltraComboPlus>("navControl").EpiCombo.Value = "LB1";
            LoadFile();
            Assert.Equal(StatusTypes.Warning, LockboxBadge.Status);
            Assert.StartsWith("Line 4:", Find<EpiTextBox>("txtError").Text);
            Assert.Equal(StatusTypes.Warning, GroupBadge.Status);
        }

        [Fact]
        public void ProcessGroupLaunchesPostingWithTheGroupAndClears()
        {
            NewGroup("G1");
            AddLockbox("LB1", BankFile(GoodFile));
            LoadFile();

            Click("ProcessGroup");

            ProcessCaller.Request request = ProcessCaller.Launched.Single();
            Assert.Equal("Erp.UIProc.LockBoxProcess", request.MenuId);
            Assert.Equal("G1", request.ValueIn);
            Assert.True(request.IsModal);
            Assert.Equal("Erp.UIProc.LockBoxProcess is not part of this project. It was requested for G1.", Messages.Last());
            // After launching, the group is cleared from the screen and Load File turns off.
            Assert.False(Trans.LockboxGroupView.HasRow);
            Assert.False(ToolEnabled("LoadFile"));
        }
    }
}
