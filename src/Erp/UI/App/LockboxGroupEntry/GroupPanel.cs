/*
 * Builds a WinForms panel for a lockbox group: a group box of controls bound through EpiBinding to
 * LockboxGroup columns, above a grid bound to the Lockbox table of a local dataset. The
 * constructor builds every control through InitializeComponent, and Dispose releases the
 * components container.
 */
using System;
using Ice.Lib.Framework;
using Erp.UI.Controls.Combos;

namespace Erp.UI.App.LockboxGroupEntry
{
    public class GroupPanel
        : Ice.Lib.Framework.EpiBasePanel
    {
        public Ice.Lib.Framework.EpiButton btnKeyField;
        public Ice.Lib.Framework.EpiTextBox txtKeyField;
        private Ice.Lib.Framework.EpiGroupBox groupBox1;
        private Ice.Lib.Framework.EpiLabel lblLBGDate;
        private Ice.Lib.Framework.EpiDateTimeEditor dtePEDate;
        private Ice.Lib.Framework.EpiLabel lblBankAcct;
        private Ice.Lib.Framework.EpiLabel lblFY;
        private Ice.Lib.Framework.EpiLabel lblFPeriod;
        private Ice.Lib.Framework.EpiLabel lblPayMethod;
        private Ice.Lib.Framework.EpiTextBox txtFY;
        private Ice.Lib.Framework.EpiTextBox txtFPeriod;
        public Erp.UI.Controls.Combos.BankAcctCombo cmbBankAcct;
        /// <summary>
        /// Its filter parameters refer to the BankAcctID column, so the pay method list depends on
        /// the bank account chosen in cmbBankAcct.
        /// </summary>
        public Erp.UI.Controls.Combos.BankPayMethodCombo cmbPayMethod;
        private Erp.BO.LockboxGroupDataSet lockboxDataSet1;
        /// <summary>
        /// Anchored on all four sides so it resizes with the panel; most dataset columns are
        /// hidden.
        /// </summary>
        public Ice.Lib.Framework.EpiUltraGrid grdLockboxIDList;
        public Ice.Lib.Framework.EpiShape eshLBGrpStatus;
        private System.ComponentModel.IContainer components;
        private Ice.Lib.Framework.EpiLabel lblLayoutID;
        private Ice.Lib.Framework.EpiCombo cmbLayoutID;
        private Ice.Lib.Framework.EpiTextBox txtFYSuffix;
        
        public GroupPanel()
        {
            InitializeComponent();
        }
        
        protected override void Dispose(bool disposing)
        {
            // The container is released only on the disposing path, not from a finalizer.
            if (disposing
                        && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Every setting is made between BeginInit/SuspendLayout and EndInit/ResumeLayout, so each
        /// control applies it in one batch.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GroupPanel));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand5 = new Infragistics.Win.UltraWinGrid.UltraGridBand("", -1);
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand2 = new Infragistics.Win.UltraWinGrid.UltraGridBand("", -1);
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand3 = new Infragistics.Win.UltraWinGrid.UltraGridBand("", -1);
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Lockbox", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Company");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("GroupID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("LockboxID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Description");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("BankFilePath");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProcessedDate");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ReadyToProcess");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TransmissionDate");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn9 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TransmissionTime");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn10 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ErrorMsg");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn11 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CreatedBy");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn12 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CreatedOn");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn13 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ChangedBy");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn14 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ChangedOn");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn15 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SysRevID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn16 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SysRowID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn17 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("HasError");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn18 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("BitFlag");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn19 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("RowMod");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            this.btnKeyField = new Ice.Lib.Framework.EpiButton();
            this.txtKeyField = new Ice.Lib.Framework.EpiTextBox();
            this.groupBox1 = new Ice.Lib.Framework.EpiGroupBox();
            this.cmbLayoutID = new Ice.Lib.Framework.EpiCombo();
            this.lblLayoutID = new Ice.Lib.Framework.EpiLabel();
            this.eshLBGrpStatus = new Ice.Lib.Framework.EpiShape();
            this.cmbPayMethod = new Erp.UI.Controls.Combos.BankPayMethodCombo();
            this.txtFPeriod = new Ice.Lib.Framework.EpiTextBox();
            this.txtFY = new Ice.Lib.Framework.EpiTextBox();
            this.lblPayMethod = new Ice.Lib.Framework.EpiLabel();
            this.lblFPeriod = new Ice.Lib.Framework.EpiLabel();
            this.lblFY = new Ice.Lib.Framework.EpiLabel();
            this.lblBankAcct = new Ice.Lib.Framework.EpiLabel();
            this.cmbBankAcct = new Erp.UI.Controls.Combos.BankAcctCombo();
            this.dtePEDate = new Ice.Lib.Framework.EpiDateTimeEditor();
            this.lblLBGDate = new Ice.Lib.Framework.EpiLabel();
            this.lockboxDataSet1 = new Erp.BO.LockboxGroupDataSet();
            this.grdLockboxIDList = new Ice.Lib.Framework.EpiUltraGrid();
            this.txtFYSuffix = new Ice.Lib.Framework.EpiTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.txtKeyField)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbLayoutID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPayMethod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFPeriod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbBankAcct)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtePEDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lockboxDataSet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdLockboxIDList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFYSuffix)).BeginInit();
            this.SuspendLayout();
            // 
            // btnKeyField
            // 
            this.btnKeyField.DBColumn = "Search";
            this.btnKeyField.EpiBinding = "LockboxGroup.Search";
            this.btnKeyField.EpiGuid = "9d23bb59-ae37-4fca-9a3a-bd97b548cc98";
            this.btnKeyField.EpiKeyField = true;
            this.btnKeyField.Location = new System.Drawing.Point(46, 23);
            this.btnKeyField.Name = "btnKeyField";
            this.btnKeyField.Size = new System.Drawing.Size(96, 22);
            this.btnKeyField.TabIndex = 0;
            this.btnKeyField.TabStop = false;
            resources.ApplyResources(this.btnKeyField, "btnKeyField");
            this.btnKeyField.UseOsThemes = Infragistics.Win.DefaultableBoolean.True;
            // 
            // txtKeyField
            // 
            resources.ApplyResources(appearance1, "appearance1");
            this.txtKeyField.Appearance = appearance1;
            this.txtKeyField.AutoSize = false;
            this.txtKeyField.DBColumn = "GroupID";
            this.txtKeyField.EpiBinding = "LockboxGroup.GroupID";
            this.txtKeyField.EpiGuid = "46567b2e-6bc0-4967-be35-a0ec6843838f";
            this.txtKeyField.EpiKeyField = true;
            this.txtKeyField.EpiLabel = "btnKeyField";
            this.txtKeyField.Location = new System.Drawing.Point(148, 24);
            this.txtKeyField.Name = "txtKeyField";
            this.txtKeyField.Size = new System.Drawing.Size(152, 21);
            this.txtKeyField.TabIndex = 1;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtFYSuffix);
            this.groupBox1.Controls.Add(this.cmbLayoutID);
            this.groupBox1.Controls.Add(this.lblLayoutID);
            this.groupBox1.Controls.Add(this.eshLBGrpStatus);
            this.groupBox1.Controls.Add(this.cmbPayMethod);
            this.groupBox1.Controls.Add(this.txtFPeriod);
            this.groupBox1.Controls.Add(this.txtFY);
            this.groupBox1.Controls.Add(this.lblPayMethod);
            this.groupBox1.Controls.Add(this.lblFPeriod);
            this.groupBox1.Controls.Add(this.lblFY);
            this.groupBox1.Controls.Add(this.lblBankAcct);
            this.groupBox1.Controls.Add(this.cmbBankAcct);
            this.groupBox1.Controls.Add(this.dtePEDate);
            this.groupBox1.Controls.Add(this.lblLBGDate);
            this.groupBox1.Controls.Add(this.btnKeyField);
            this.groupBox1.Controls.Add(this.txtKeyField);
            this.groupBox1.EpiGuid = "810241f6-e91e-4112-be62-f77982737f3c";
            this.groupBox1.Location = new System.Drawing.Point(6, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(643, 160);
            this.groupBox1.TabIndex = 0;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            // 
            // cmbLayoutID
            // 
            this.cmbLayoutID.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            this.cmbLayoutID.DBColumn = "LayoutID";
            ultraGridBand5.ColHeadersVisible = false;
            ultraGridBand5.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
            ultraGridBand5.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
            this.cmbLayoutID.DisplayLayout.BandsSerializer.Add(ultraGridBand5);
            this.cmbLayoutID.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.cmbLayoutID.DisplayMember = "LayoutDescription";
            this.cmbLayoutID.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
            this.cmbLayoutID.EpiAltSearchMethod = null;
            this.cmbLayoutID.EpiBinding = "LockboxGroup.LayoutID";
            this.cmbLayoutID.EpiBOName = "Erp:BO:LockboxLayout";
            this.cmbLayoutID.EpiColumns = new string[] {
        "LayoutDescription"};
            this.cmbLayoutID.EpiFilters = new string[] {
        "ReadyToUse = 1"};
            this.cmbLayoutID.EpiGuid = "c995ce92-3779-4cd7-ac51-09a23b552ccb";
            this.cmbLayoutID.EpiHiddenColumns = new string[] {
        "ReadyToUse"};
            this.cmbLayoutID.EpiLabel = "lblLayoutID";
            this.cmbLayoutID.Location = new System.Drawing.Point(148, 104);
            this.cmbLayoutID.Name = "cmbLayoutID";
            this.cmbLayoutID.RetrieveOnActivate = true;
            this.cmbLayoutID.Size = new System.Drawing.Size(151, 22);
            this.cmbLayoutID.TabIndex = 7;
            this.cmbLayoutID.ValueMember = "LayoutID";
            // 
            // lblLayoutID
            // 
            resources.ApplyResources(appearance3, "appearance3");
            this.lblLayoutID.Appearance = appearance3;
            this.lblLayoutID.EpiGuid = "8b2df1c3-890b-41fa-a142-104cf6053eae";
            this.lblLayoutID.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.lblLayoutID.Location = new System.Drawing.Point(14, 105);
            this.lblLayoutID.Name = "lblLayoutID";
            this.lblLayoutID.Size = new System.Drawing.Size(128, 21);
            this.lblLayoutID.TabIndex = 6;
            resources.ApplyResources(this.lblLayoutID, "lblLayoutID");
            // 
            // eshLBGrpStatus
            // 
            this.eshLBGrpStatus.DBColumn = null;
            resources.ApplyResources(this.eshLBGrpStatus, "eshLBGrpStatus");
            this.eshLBGrpStatus.EpiGuid = "d3d1cc62-33fd-4545-b9bf-e21943884a95";
            this.eshLBGrpStatus.EpiTransaction = null;
            this.eshLBGrpStatus.Location = new System.Drawing.Point(463, 106);
            this.eshLBGrpStatus.Name = "eshLBGrpStatus";
            this.eshLBGrpStatus.Size = new System.Drawing.Size(152, 21);
            this.eshLBGrpStatus.TabIndex = 14;
            this.eshLBGrpStatus.Visible = false;
            // 
            // cmbPayMethod
            // 
            this.cmbPayMethod.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Suggest;
            this.cmbPayMethod.DBColumn = "PMUID";
            ultraGridBand2.ColHeadersVisible = false;
            ultraGridBand2.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
            ultraGridBand2.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
            this.cmbPayMethod.DisplayLayout.BandsSerializer.Add(ultraGridBand2);
            this.cmbPayMethod.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.cmbPayMethod.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
            this.cmbPayMethod.EpiAltSearchMethod = null;
            this.cmbPayMethod.EpiBinding = "LockboxGroup.PMUID";
            this.cmbPayMethod.EpiFiltersAppend = new string[] {
        "Inactive = 0"};
            this.cmbPayMethod.EpiFiltersParams = new string[] {
        "PMSource = 1",
        "BankAcctIDCol=?[BankAcctID]",
        "PayMethodType=",
        "EFTHeadType="};
            this.cmbPayMethod.EpiGuid = "12f121a9-67eb-4b3c-aad8-1d480f00c8c9";
            this.cmbPayMethod.EpiLabel = "lblPayMethod";
            this.cmbPayMethod.Location = new System.Drawing.Point(463, 78);
            this.cmbPayMethod.Name = "cmbPayMethod";
            this.cmbPayMethod.Size = new System.Drawing.Size(152, 22);
            this.cmbPayMethod.TabIndex = 13;
            // 
            // txtFPeriod
            // 
            resources.ApplyResources(appearance4, "appearance4");
            this.txtFPeriod.Appearance = appearance4;
            this.txtFPeriod.AutoSize = false;
            this.txtFPeriod.DBColumn = "FiscalPeriod";
            this.txtFPeriod.EpiBinding = "LockboxGroup.FiscalPeriod";
            this.txtFPeriod.EpiGuid = "44d4b407-bda9-43e7-be0a-a74257a015d0";
            this.txtFPeriod.EpiLabel = "lblFPeriod";
            this.txtFPeriod.Location = new System.Drawing.Point(463, 51);
            this.txtFPeriod.Name = "txtFPeriod";
            this.txtFPeriod.Size = new System.Drawing.Size(152, 21);
            this.txtFPeriod.TabIndex = 11;
            // 
            // txtFY
            // 
            resources.ApplyResources(appearance5, "appearance5");
            this.txtFY.Appearance = appearance5;
            this.txtFY.AutoSize = false;
            this.txtFY.DBColumn = "FiscalYear";
            this.txtFY.EpiBinding = "LockboxGroup.FiscalYear";
            this.txtFY.EpiGuid = "e8718b73-fd30-423a-8b06-169f73310d3f";
            this.txtFY.EpiLabel = "lblFY";
            this.txtFY.Location = new System.Drawing.Point(463, 24);
            this.txtFY.Name = "txtFY";
            this.txtFY.Size = new System.Drawing.Size(84, 21);
            this.txtFY.TabIndex = 9;
            // 
            // lblPayMethod
            // 
            resources.ApplyResources(appearance6, "appearance6");
            this.lblPayMethod.Appearance = appearance6;
            this.lblPayMethod.EpiGuid = "9da46e31-d33b-4d12-822c-39b949bcf1ff";
            this.lblPayMethod.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.lblPayMethod.Location = new System.Drawing.Point(326, 78);
            this.lblPayMethod.Name = "lblPayMethod";
            this.lblPayMethod.Size = new System.Drawing.Size(131, 21);
            this.lblPayMethod.TabIndex = 12;
            resources.ApplyResources(this.lblPayMethod, "lblPayMethod");
            // 
            // lblFPeriod
            // 
            resources.ApplyResources(appearance7, "appearance7");
            this.lblFPeriod.Appearance = appearance7;
            this.lblFPeriod.EpiGuid = "dca39eec-8f8a-4fb5-bb12-8371ef829c24";
            this.lblFPeriod.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.lblFPeriod.Location = new System.Drawing.Point(329, 51);
            this.lblFPeriod.Name = "lblFPeriod";
            this.lblFPeriod.Size = new System.Drawing.Size(128, 21);
            this.lblFPeriod.TabIndex = 10;
            resources.ApplyResources(this.lblFPeriod, "lblFPeriod");
            // 
            // lblFY
            // 
            resources.ApplyResources(appearance8, "appearance8");
            this.lblFY.Appearance = appearance8;
            this.lblFY.EpiGuid = "d09e4912-9d3d-4847-85b9-e1a7399b39d3";
            this.lblFY.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.lblFY.Location = new System.Drawing.Point(329, 24);
            this.lblFY.Name = "lblFY";
            this.lblFY.Size = new System.Drawing.Size(128, 21);
            this.lblFY.TabIndex = 8;
            resources.ApplyResources(this.lblFY, "lblFY");
            // 
            // lblBankAcct
            // 
            resources.ApplyResources(appearance9, "appearance9");
            this.lblBankAcct.Appearance = appearance9;
            this.lblBankAcct.EpiGuid = "2cc72a0e-4b63-4632-a7d9-732e99cf79d6";
            this.lblBankAcct.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.lblBankAcct.Location = new System.Drawing.Point(14, 78);
            this.lblBankAcct.Name = "lblBankAcct";
            this.lblBankAcct.Size = new System.Drawing.Size(128, 21);
            this.lblBankAcct.TabIndex = 4;
            resources.ApplyResources(this.lblBankAcct, "lblBankAcct");
            // 
            // cmbBankAcct
            // 
            this.cmbBankAcct.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            this.cmbBankAcct.DBColumn = "BankAcctID";
            ultraGridBand3.ColHeadersVisible = false;
            ultraGridBand3.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
            ultraGridBand3.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
            this.cmbBankAcct.DisplayLayout.BandsSerializer.Add(ultraGridBand3);
            this.cmbBankAcct.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.cmbBankAcct.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
            this.cmbBankAcct.EpiAltSearchMethod = null;
            this.cmbBankAcct.EpiBinding = "LockboxGroup.BankAcctID";
            this.cmbBankAcct.EpiFiltersAppend = new string[] {
        "CurrencyCode = \'?{CurrencyCodeCol}\'"};
            this.cmbBankAcct.EpiFiltersParams = new string[] {
        "CurrencyCodeCol=?[BaseCurrencyCode]"};
            this.cmbBankAcct.EpiGuid = "34119718-4e7b-4b2c-920f-39b88971261f";
            this.cmbBankAcct.EpiHiddenColumnsAppend = new string[] {
        "CurrencyCode"};
            this.cmbBankAcct.EpiLabel = "lblBankAcct";
            this.cmbBankAcct.Location = new System.Drawing.Point(148, 78);
            this.cmbBankAcct.Name = "cmbBankAcct";
            this.cmbBankAcct.Size = new System.Drawing.Size(152, 22);
            this.cmbBankAcct.TabIndex = 5;
            // 
            // dtePEDate
            // 
            appearance11.ForeColorDisabled = System.Drawing.SystemColors.WindowText;
            this.dtePEDate.Appearance = appearance11;
            this.dtePEDate.AutoFillDate = Infragistics.Win.UltraWinMaskedEdit.AutoFillDate.Year;
            this.dtePEDate.DateTime = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.dtePEDate.DBColumn = "LockboxDate";
            this.dtePEDate.EpiBinding = "LockboxGroup.LockboxDate";
            this.dtePEDate.EpiGuid = "4cac0ee7-c682-472d-811a-c94d7eab18d0";
            this.dtePEDate.EpiLabel = "lblLBGDate";
            this.dtePEDate.Location = new System.Drawing.Point(148, 51);
            this.dtePEDate.Name = "dtePEDate";
            this.dtePEDate.Size = new System.Drawing.Size(152, 21);
            this.dtePEDate.TabIndex = 3;
            this.dtePEDate.Value = null;
            // 
            // lblLBGDate
            // 
            resources.ApplyResources(appearance14, "appearance11");
            this.lblLBGDate.Appearance = appearance14;
            this.lblLBGDate.EpiGuid = "c8c7f422-cfee-4ea8-902c-3d630b5b03bb";
            this.lblLBGDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.lblLBGDate.Location = new System.Drawing.Point(14, 51);
            this.lblLBGDate.Name = "lblLBGDate";
            this.lblLBGDate.Size = new System.Drawing.Size(128, 21);
            this.lblLBGDate.TabIndex = 2;
            resources.ApplyResources(this.lblLBGDate, "lblLBGDate");
            // 
            // lockboxDataSet1
            // 
            this.lockboxDataSet1.DataSetName = "LockboxDataSet";
            this.lockboxDataSet1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // grdLockboxIDList
            // 
            this.grdLockboxIDList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdLockboxIDList.BaseCurrencyCols = new string[0];
            this.grdLockboxIDList.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.grdLockboxIDList.DataMember = "Lockbox";
            this.grdLockboxIDList.DataSource = this.lockboxDataSet1;
            this.grdLockboxIDList.DisabledColumns = new string[0];
            ultraGridColumn1.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.Hidden = true;
            ultraGridColumn2.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn2.Header.VisiblePosition = 2;
            ultraGridColumn2.Hidden = true;
            ultraGridColumn3.Header.VisiblePosition = 1;
            ultraGridColumn4.Header.VisiblePosition = 3;
            ultraGridColumn5.Header.VisiblePosition = 4;
            ultraGridColumn6.Header.VisiblePosition = 7;
            ultraGridColumn7.Header.VisiblePosition = 5;
            ultraGridColumn8.Header.VisiblePosition = 8;
            ultraGridColumn9.Header.VisiblePosition = 9;
            ultraGridColumn10.Header.VisiblePosition = 10;
            ultraGridColumn10.Hidden = true;
            ultraGridColumn11.Header.VisiblePosition = 11;
            ultraGridColumn11.Hidden = true;
            ultraGridColumn12.Header.VisiblePosition = 13;
            ultraGridColumn12.Hidden = true;
            ultraGridColumn13.Header.VisiblePosition = 15;
            ultraGridColumn13.Hidden = true;
            ultraGridColumn14.Header.VisiblePosition = 16;
            ultraGridColumn14.Hidden = true;
            ultraGridColumn15.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn15.Header.VisiblePosition = 14;
            ultraGridColumn15.Hidden = true;
            ultraGridColumn16.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn16.Header.VisiblePosition = 12;
            ultraGridColumn16.Hidden = true;
            ultraGridColumn17.Header.VisiblePosition = 6;
            ultraGridColumn18.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn18.Header.VisiblePosition = 17;
            ultraGridColumn18.Hidden = true;
            ultraGridColumn19.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn19.Header.VisiblePosition = 18;
            ultraGridColumn19.Hidden = true;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3,
            ultraGridColumn4,
            ultraGridColumn5,
            ultraGridColumn6,
            ultraGridColumn7,
            ultraGridColumn8,
            ultraGridColumn9,
            ultraGridColumn10,
            ultraGridColumn11,
            ultraGridColumn12,
            ultraGridColumn13,
            ultraGridColumn14,
            ultraGridColumn15,
            ultraGridColumn16,
            ultraGridColumn17,
            ultraGridColumn18,
            ultraGridColumn19});
            this.grdLockboxIDList.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.grdLockboxIDList.DisplayLayout.MaxBandDepth = 1;
            this.grdLockboxIDList.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
            this.grdLockboxIDList.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.grdLockboxIDList.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.Horizontal;
            this.grdLockboxIDList.DocCurrencyCols = new string[0];
            this.grdLockboxIDList.EpiBinding = "Lockbox";
            this.grdLockboxIDList.EpiGuid = "84d6cce2-c38b-4ecc-9e5c-10808f7dbefd";
            this.grdLockboxIDList.Location = new System.Drawing.Point(6, 181);
            this.grdLockboxIDList.Name = "grdLockboxIDList";
            this.grdLockboxIDList.PreserveColSettings = new string[0];
            this.grdLockboxIDList.Size = new System.Drawing.Size(643, 260);
            this.grdLockboxIDList.TabIndex = 1;
            resources.ApplyResources(this.grdLockboxIDList, "grdLockboxIDList");
            // 
            // txtFYSuffix
            // 
            resources.ApplyResources(appearance2, "appearance2");
            this.txtFYSuffix.Appearance = appearance2;
            this.txtFYSuffix.AutoSize = false;
            this.txtFYSuffix.DBColumn = "FiscalYearSuffix";
            this.txtFYSuffix.EpiBinding = "LockboxGroup.FiscalYearSuffix";
            this.txtFYSuffix.EpiGuid = "26db042e-5351-4d05-b6f6-15aada86ed9b";
            this.txtFYSuffix.Location = new System.Drawing.Point(553, 24);
            this.txtFYSuffix.Name = "txtFYSuffix";
            this.txtFYSuffix.Size = new System.Drawing.Size(62, 21);
            this.txtFYSuffix.TabIndex = 15;
            // 
            // GroupPanel
            // 
            this.Controls.Add(this.grdLockboxIDList);
            this.Controls.Add(this.groupBox1);
            this.Name = "GroupPanel";
            this.Size = new System.Drawing.Size(652, 453);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.grdLockboxIDList, 0);
            ((System.ComponentModel.ISupportInitialize)(this.txtKeyField)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbLayoutID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPayMethod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFPeriod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbBankAcct)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtePEDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lockboxDataSet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdLockboxIDList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFYSuffix)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
