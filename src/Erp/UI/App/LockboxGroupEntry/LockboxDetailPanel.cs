/*
 * Lays out the lockbox detail area: a group box with text boxes for lockbox ID, description and
 * bank file path, a read-only multiline error box, and bank-file and preview buttons. Each of
 * these is tied through EpiBinding to a column of the Lockbox view. The constructor only builds
 * this layout, and the panel's behavior comes from the base panel.
 */
using System.ComponentModel;
using Ice.Lib;
using Ice.Lib.Framework;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Erp.UI.App.LockboxGroupEntry
{
    public class LockboxDetailPanel : Ice.Lib.Framework.EpiBasePanel
    {
        #region Constructors 
        public LockboxDetailPanel()
        {
            InitializeComponent();

        }
        #endregion

        #region Dispose
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Contained components are released only on explicit disposal, while the base disposal
            // runs in both cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer Generated Code

        /// <summary>
        /// Required method for Designer Support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LockboxDetailPanel));
            this.grpLockBox = new Ice.Lib.Framework.EpiGroupBox();
            this.eshLBStatus = new Ice.Lib.Framework.EpiShape();
            this.lblError = new Ice.Lib.Framework.EpiLabel();
            this.txtError = new Ice.Lib.Framework.EpiTextBox();
            this.txtBankFileName = new Ice.Lib.Framework.EpiTextBox();
            this.btnBankFile = new Ice.Lib.Framework.EpiButton();
            this.lblLockBoxID = new Ice.Lib.Framework.EpiLabel();
            this.txtLBDescription = new Ice.Lib.Framework.EpiTextBox();
            this.lblDescription = new Ice.Lib.Framework.EpiLabel();
            this.txtLockBoxID = new Ice.Lib.Framework.EpiTextBox();
            this.lockboxGroupDataSet1 = new Erp.BO.LockboxGroupDataSet();
            this.btnPreview = new Ice.Lib.Framework.EpiButton();
            ((System.ComponentModel.ISupportInitialize)(this.grpLockBox)).BeginInit();
            this.grpLockBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtError)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBankFileName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLBDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLockBoxID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lockboxGroupDataSet1)).BeginInit();
            this.SuspendLayout();
            // 
            // grpLockBox
            // 
            this.grpLockBox.Controls.Add(this.btnPreview);
            this.grpLockBox.Controls.Add(this.eshLBStatus);
            this.grpLockBox.Controls.Add(this.lblError);
            this.grpLockBox.Controls.Add(this.txtError);
            this.grpLockBox.Controls.Add(this.txtBankFileName);
            this.grpLockBox.Controls.Add(this.btnBankFile);
            this.grpLockBox.Controls.Add(this.lblLockBoxID);
            this.grpLockBox.Controls.Add(this.txtLBDescription);
            this.grpLockBox.Controls.Add(this.lblDescription);
            this.grpLockBox.Controls.Add(this.txtLockBoxID);
            this.grpLockBox.EpiGuid = "1cc1d4d5-0a12-4c23-b0f6-08f69ce43db6";
            this.grpLockBox.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.grpLockBox.Location = new System.Drawing.Point(6, 6);
            this.grpLockBox.Name = "grpLockBox";
            this.grpLockBox.Size = new System.Drawing.Size(594, 390);
            this.grpLockBox.TabIndex = 0;
            resources.ApplyResources(this.grpLockBox, "grpLockBox");
            // 
            // eshLBStatus
            // 
            this.eshLBStatus.DBColumn = null;
            resources.ApplyResources(this.eshLBStatus, "eshLBStatus");
            this.eshLBStatus.EpiGuid = "6b0caf16-8149-48d7-8353-d97c2f46c7ee";
            this.eshLBStatus.EpiTransaction = null;
            this.eshLBStatus.Location = new System.Drawing.Point(292, 27);
            this.eshLBStatus.Name = "eshLBStatus";
            this.eshLBStatus.Size = new System.Drawing.Size(150, 21);
            this.eshLBStatus.TabIndex = 8;
            this.eshLBStatus.Visible = false;
            // 
            // lblError
            // 
            resources.ApplyResources(appearance1, "appearance1");
            this.lblError.Appearance = appearance1;
            this.lblError.EpiGuid = "568dcf05-f05c-4547-a5c0-b1bfe5c09228";
            this.lblError.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.lblError.Location = new System.Drawing.Point(23, 115);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(120, 20);
            this.lblError.TabIndex = 6;
            resources.ApplyResources(this.lblError, "lblError");
            // 
            // txtError
            // 
            resources.ApplyResources(appearance2, "appearance2");
            this.txtError.Appearance = appearance2;
            this.txtError.AutoSize = false;
            this.txtError.DBColumn = "ErrorMsg";
            this.txtError.EpiBinding = "Lockbox.ErrorMsg";
            this.txtError.EpiGuid = "d1b4ca83-5cb9-48e3-a898-52545e44b516";
            this.txtError.EpiLabel = "lblError";
            this.txtError.Location = new System.Drawing.Point(23, 141);
            this.txtError.Multiline = true;
            this.txtError.Name = "txtError";
            this.txtError.ReadOnly = true;
            this.txtError.Scrollbars = System.Windows.Forms.ScrollBars.Both;
            this.txtError.Size = new System.Drawing.Size(541, 228);
            this.txtError.TabIndex = 7;
            // 
            // txtBankFileName
            // 
            resources.ApplyResources(appearance3, "appearance3");
            this.txtBankFileName.Appearance = appearance3;
            this.txtBankFileName.AutoSize = false;
            this.txtBankFileName.DBColumn = "BankFilePath";
            this.txtBankFileName.EpiBinding = "Lockbox.BankFilePath";
            this.txtBankFileName.EpiGuid = "169f3616-bac0-4b9c-945a-1656d35e14f6";
            this.txtBankFileName.EpiLabel = "btnBankFile";
            this.txtBankFileName.Location = new System.Drawing.Point(143, 81);
            this.txtBankFileName.Name = "txtBankFileName";
            this.txtBankFileName.Size = new System.Drawing.Size(299, 21);
            this.txtBankFileName.TabIndex = 5;
            // 
            // btnBankFile
            // 
            this.btnBankFile.DBColumn = "BankFile";
            this.btnBankFile.EpiBinding = "Lockbox.BankFile";
            this.btnBankFile.EpiGuid = "876925c4-fa2f-4c3c-abb4-949837dd6ddb";
            this.btnBankFile.Location = new System.Drawing.Point(23, 81);
            this.btnBankFile.Name = "btnBankFile";
            this.btnBankFile.Size = new System.Drawing.Size(113, 22);
            this.btnBankFile.TabIndex = 4;
            resources.ApplyResources(this.btnBankFile, "btnBankFile");
            // 
            // lblLockBoxID
            // 
            resources.ApplyResources(appearance4, "appearance4");
            this.lblLockBoxID.Appearance = appearance4;
            this.lblLockBoxID.EpiGuid = "1f48cc4c-7476-4b9b-9b8e-92f743a3a471";
            this.lblLockBoxID.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.lblLockBoxID.Location = new System.Drawing.Point(16, 27);
            this.lblLockBoxID.Name = "lblLockBoxID";
            this.lblLockBoxID.Size = new System.Drawing.Size(120, 20);
            this.lblLockBoxID.TabIndex = 0;
            resources.ApplyResources(this.lblLockBoxID, "lblLockBoxID");
            // 
            // txtLBDescription
            // 
            resources.ApplyResources(appearance5, "appearance5");
            this.txtLBDescription.Appearance = appearance5;
            this.txtLBDescription.AutoSize = false;
            this.txtLBDescription.DBColumn = "Description";
            this.txtLBDescription.EpiBinding = "Lockbox.Description";
            this.txtLBDescription.EpiGuid = "800ff9a7-35c8-491e-83cc-29f019fef459";
            this.txtLBDescription.EpiLabel = "lblDescription";
            this.txtLBDescription.Location = new System.Drawing.Point(143, 54);
            this.txtLBDescription.Name = "txtLBDescription";
            this.txtLBDescription.Size = new System.Drawing.Size(299, 21);
            this.txtLBDescription.TabIndex = 3;
            // 
            // lblDescription
            // 
            resources.ApplyResources(appearance6, "appearance6");
            this.lblDescription.Appearance = appearance6;
            this.lblDescription.EpiGuid = "63aac3ab-12e3-4ae4-b41c-fef6e6db0d57";
            this.lblDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.lblDescription.Location = new System.Drawing.Point(16, 54);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(120, 20);
            this.lblDescription.TabIndex = 2;
            resources.ApplyResources(this.lblDescription, "lblDescription");
            // 
            // txtLockBoxID
            // 
            resources.ApplyResources(appearance7, "appearance7");
            this.txtLockBoxID.Appearance = appearance7;
            this.txtLockBoxID.AutoSize = false;
            this.txtLockBoxID.DBColumn = "LockboxID";
            this.txtLockBoxID.EpiBinding = "Lockbox.LockboxID";
            this.txtLockBoxID.EpiGuid = "ef4504ac-8f39-41b0-8499-6ec0ea25d99a";
            this.txtLockBoxID.EpiLabel = "lblLockBoxID";
            this.txtLockBoxID.Location = new System.Drawing.Point(143, 27);
            this.txtLockBoxID.Name = "txtLockBoxID";
            this.txtLockBoxID.Size = new System.Drawing.Size(102, 21);
            this.txtLockBoxID.TabIndex = 1;
            // 
            // lockboxGroupDataSet1
            // 
            this.lockboxGroupDataSet1.DataSetName = "LockBoxDataSet";
            this.lockboxGroupDataSet1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // btnPreview
            // 
            this.btnPreview.DBColumn = "PreviewFile";
            this.btnPreview.EpiBinding = "Lockbox.PreviewFile";
            this.btnPreview.EpiGuid = "282b7d8b-7b2b-4cfd-9265-e533bcea9677";
            this.btnPreview.Location = new System.Drawing.Point(448, 81);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(116, 22);
            this.btnPreview.TabIndex = 9;
            resources.ApplyResources(this.btnPreview, "btnPreview");
            // 
            // LockboxDetailPanel
            // 
            this.Controls.Add(this.grpLockBox);
            this.Name = "LockboxDetailPanel";
            this.Size = new System.Drawing.Size(618, 408);
            this.Controls.SetChildIndex(this.grpLockBox, 0);
            ((System.ComponentModel.ISupportInitialize)(this.grpLockBox)).EndInit();
            this.grpLockBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtError)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBankFileName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLBDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLockBoxID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lockboxGroupDataSet1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region --Internal Variables--

        private IContainer components;
        private Ice.Lib.Framework.EpiGroupBox grpLockBox;
        private Ice.Lib.Framework.EpiTextBox txtLockBoxID;
        private Ice.Lib.Framework.EpiLabel lblDescription;
        private Ice.Lib.Framework.EpiTextBox txtLBDescription;
        private Erp.BO.LockboxGroupDataSet lockboxGroupDataSet1;
        private Ice.Lib.Framework.EpiLabel lblLockBoxID;
        private EpiTextBox txtBankFileName;
        private EpiButton btnBankFile;
        private EpiLabel lblError;
        private EpiTextBox txtError;
        /// <summary>
        /// This status shape is public and is created hidden, so any code that shows it lives
        /// outside this class.
        /// </summary>
        public EpiShape eshLBStatus;
        private EpiButton btnPreview;

        #endregion

    }
}
