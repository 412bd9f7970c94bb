// Stand-in for the ERP client's file transfer (Erp.UI.Lib.ImportFileHelper): browses for a local
// file and "transfers" the listed files to the server replacement's file folder, then tells the
// transaction where each landed and raises FileTransferComplete.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Ice.Lib;
using Ice.Lib.Framework;

namespace Erp.UI.Lib
{
    public delegate void FileTransferCompleteHandler(object sender, EventArgs e);

    public class ImportFileHelper
    {
        /// <summary>Answers the open-file dialog in place of the user (filter → chosen path, null
        /// to cancel); unset, the dialog is shown.</summary>
        public static Func<string, string> BrowseAnswer;

        private readonly object transaction;

        public ImportFileHelper(object transaction)
        {
            this.transaction = transaction;
            ImportFileList = new List<string>();
        }

        public bool DisplayMessage { get; set; }
        public bool MultiSelect { get; set; }
        public string FileFilter { get; set; }
        public List<string> ImportFileList { get; private set; }

        public event FileTransferCompleteHandler FileTransferComplete;

        public void BrowseForImportFile(Action<DialogResult> callback)
        {
            string chosen;
            if (BrowseAnswer != null)
            {
                chosen = BrowseAnswer(FileFilter);
            }
            else
            {
                using (OpenFileDialog dialog = new OpenFileDialog { Filter = FileFilter, Multiselect = MultiSelect })
                {
                    chosen = dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : null;
                }
            }
            if (chosen != null)
            {
                ImportFileList.Add(chosen);
            }
            callback(chosen != null ? DialogResult.OK : DialogResult.Cancel);
        }

        public void StartImport()
        {
            EpiBaseForm.IsEpiReadOnly = true;
            foreach (string file in ImportFileList)
            {
                string serverFile = Path.Combine(Erp.Server.LockboxServer.FileFolder, Guid.NewGuid().ToString("N") + "_" + Path.GetFileName(file));
                File.Copy(file, serverFile);
                ((IEpiTransactionImport)transaction).ImportFile(serverFile);
            }
            if (FileTransferComplete != null)
            {
                FileTransferComplete(this, EventArgs.Empty);
            }
        }
    }
}
