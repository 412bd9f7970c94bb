/*
 * Shows lockbox preview data in a read-only grid, filtered by a record-type combo. The transaction
 * constructor binds the grid to the transaction's PreviewDS and selects the combo's first record
 * type. Each value change then reruns filterGrid, which shows only the columns and rows for that
 * record type. Dispose unhooks the combo handler before releasing components.
 */
using System.ComponentModel;
using Ice.Lib;
using Ice.Lib.Framework;
using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;

namespace Erp.UI.App.LockboxGroupEntry
{
    public class PreviewForm : Ice.Lib.Framework.EpiBaseForm
    {
        #region Constructors        
        /// <summary>
        /// Only builds the controls, so trans stays null and the grid has no data source.
        /// </summary>
        public PreviewForm(Ice.Lib.Framework.Win2WebArgs args)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Constructor used when shown with a transaction
        /// </summary>
        /// <param name="iTrans"></param>
        public PreviewForm(Ice.Lib.Framework.EpiTransaction iTrans): base(iTrans)
        {           
            InitializeComponent();

            // A transaction of any other type makes this cast throw.
            trans = (Erp.UI.App.LockboxGroupEntry.Transaction)iTrans;

            this.grdPreview.DataSource = trans.PreviewDS;
            this.grdPreview.IsEpiReadOnly = true;

            // RecordType drives the row filter, but it is hidden from view.
            this.grdPreview.DisplayLayout.Bands[0].Columns["RecordType"].Hidden = true;

            this.cmbPreviewRecordType.ForceRefreshList();
            // Selecting the first row gives the combo a value, so the handler filters the grid
            // before the form is shown. This needs the combo list to have at least one row.
            this.cmbPreviewRecordType.SelectedRow = this.cmbPreviewRecordType.Rows[0];
        }
                
        #endregion

        #region Form Methods
        private void cmbPreviewRecordType_ValueChanged(object sender, System.EventArgs e)
        {
            // A null value skips filtering, so the previous column and row visibility stays in
            // place.
            if (this.cmbPreviewRecordType.Value != null)
            {
                filterGrid(this.cmbPreviewRecordType.Value.ToString());
            }
        }

        /// <summary>
        /// Column keys carry the record type as a prefix, matched case-insensitively. For example,
        /// with "H", columns "HAmount" and "hDate" are shown and "DAmount" is hidden. Rows are
        /// shown only when their RecordType cell equals "H" in full.
        /// </summary>
        private void filterGrid(string recordType)
        {

            int recordTypeLen = recordType.Length;

            // Hide unwanted columns using record type prefix (using record type prefix to get corresponding prefixed columns)
            foreach (UltraGridColumn col in this.grdPreview.DisplayLayout.Bands[0].Columns)
            {
                // The length test stops Substring from throwing on keys shorter than the prefix.
                if (col.Key.Length >= recordTypeLen && col.Key.Substring(0, recordTypeLen).Equals(recordType, StringComparison.OrdinalIgnoreCase))
                {
                    col.Hidden = false;
                }
                else
                {
                    col.Hidden = true;

                }
            }

            // Using record type, hide unwanted rows 
            foreach (UltraGridRow gridRow in this.grdPreview.Rows)
            {

                if (gridRow.Cells["RecordType"].Value.ToString().Equals(recordType, StringComparison.OrdinalIgnoreCase))
                {
                    gridRow.Hidden = false;
                }
                else
                {
                    gridRow.Hidden = true;
                }
            }

            // Always show line indicator
            this.grdPreview.DisplayLayout.Bands[0].Columns["LineNbr"].Hidden = false;

            // When switching row types in combo (record type), grid was remembering column width settings of previous columns, which were different, sometimes horribly won't shrink fit
            // Needed this to fix where columns are not matching with header.  Autofit didn't fix it.
            this.grdPreview.DisplayLayout.PerformAutoResizeColumns(false, Infragistics.Win.UltraWinGrid.PerformAutoSizeType.VisibleRows);
        }

        #endregion

        #region Dispose
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // If unhooking the handler fails, a message naming the form is shown instead of an
            // exception, and disposal carries on.
            if (disposing)
            {
                try
                {
                    this.cmbPreviewRecordType.ValueChanged -= new System.EventHandler(this.cmbPreviewRecordType_ValueChanged);
                }
                catch
                {
                    EpiMessageBox.Show(EpiString.GetString("EventDeregError") + this.Name);
                }
                 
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
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Chase", -1);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreviewForm));
            this.cmbPreviewRecordType = new Erp.UI.Controls.Combos.LockboxLayoutRecordTypeCombo();
            this.grdPreview = new Ice.Lib.Framework.EpiUltraGrid();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPreviewRecordType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdPreview)).BeginInit();
            this.SuspendLayout();
            // 
            // cmbPreviewRecordType
            // 
            this.cmbPreviewRecordType.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridBand1.ColHeadersVisible = false;
            ultraGridBand1.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
            ultraGridBand1.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
            this.cmbPreviewRecordType.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.cmbPreviewRecordType.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Rounded1;
            this.cmbPreviewRecordType.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
            this.cmbPreviewRecordType.EpiAltSearchMethod = null;
            this.cmbPreviewRecordType.EpiGuid = "215e6de1-126d-4d0f-a9a2-076bb5b6a03e";
            this.cmbPreviewRecordType.Location = new System.Drawing.Point(13, 13);
            this.cmbPreviewRecordType.Name = "cmbPreviewRecordType";
            this.cmbPreviewRecordType.Size = new System.Drawing.Size(210, 22);
            this.cmbPreviewRecordType.TabIndex = 0;
            this.cmbPreviewRecordType.ValueChanged += new System.EventHandler(this.cmbPreviewRecordType_ValueChanged);
            // 
            // grdPreview
            // 
            this.grdPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdPreview.BaseCurrencyCols = new string[0];
            this.grdPreview.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.grdPreview.DisabledColumns = new string[0];
            this.grdPreview.DisplayLayout.MaxBandDepth = 1;
            this.grdPreview.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
            this.grdPreview.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.grdPreview.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.Horizontal;
            this.grdPreview.DocCurrencyCols = new string[0];
            this.grdPreview.EpiGuid = "50332065-A59E-4D00-A9BF-F1ADBA66CC10";
            this.grdPreview.Location = new System.Drawing.Point(13, 41);
            this.grdPreview.Name = "grdPreview";
            this.grdPreview.PreserveColSettings = new string[0];
            this.grdPreview.Size = new System.Drawing.Size(620, 328);
            this.grdPreview.TabIndex = 24;
            resources.ApplyResources(this.grdPreview, "grdPreview");
            // 
            // PreviewForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(645, 381);
            this.Controls.Add(this.grdPreview);
            this.Controls.Add(this.cmbPreviewRecordType);
            this.EpiGuid = "230228D4-1F82-471F-8B4D-BB45E3CB3FD5";
            this.Name = "PreviewForm";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.cmbPreviewRecordType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdPreview)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #region --Private and Protected Variables--
        /// <summary>
        /// This is set only by the transaction constructor.
        /// </summary>
        private Erp.UI.App.LockboxGroupEntry.Transaction trans;

        #endregion

        #region --Internal Variables--

        private System.ComponentModel.IContainer components;
        private Erp.UI.Controls.Combos.LockboxLayoutRecordTypeCombo cmbPreviewRecordType;
        public Ice.Lib.Framework.EpiUltraGrid grdPreview;

        #endregion


    }
}
