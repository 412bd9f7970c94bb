/*
 * Hosts a lockbox group tree beside a main panel of group and lockbox sheets, and passes every
 * toolbar and grid command to the Transaction cast from the constructor argument. The constructor
 * binds the tree and navigation combo, subscribes grid, key-field, view and bank-account handlers,
 * and Dispose removes the same handlers. The view notification handlers turn the transaction's
 * group and lockbox statuses into the colour and caption of two status shapes. Creating, deleting,
 * undoing, saving, loading and processing all run in the transaction, which also holds the data
 * and menu state. InitializeComponent must run before the rest of the constructor, because it
 * creates every control that the constructor then configures.
 */
namespace Erp.UI.App.LockboxGroupEntry
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Data;
    using Ice.Lib.Framework;
    using Ice.Lib.Searches;
    using Ice;
    using System.Text;
    using Erp.BO;
    using Ice.Lib;
	
    /// <summary>
    /// Winform UI for Lockbox - LockboxGroupEntry
    /// </summary>
    public class LockboxGroupForm : EpiBaseForm
    {
        /// <summary>
        /// Its panel keyed "sbpStatus" is handed to the transaction as the status panel; the other
        /// three panels show company, date and time.
        /// </summary>
        private Infragistics.Win.UltraWinStatusBar.UltraStatusBar baseStatusBar;
        /// <summary>
        /// Its Tools collection is shared with the transaction as TC, and OnFormLoad looks up the
        /// "LoadFile" and "ProcessGroup" tools in it by key.
        /// </summary>
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager baseToolbarsManager;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _SonomaForm_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _SonomaForm_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _SonomaForm_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _SonomaForm_Toolbars_Dock_Area_Bottom;
        private Infragistics.Win.UltraWinDock.UltraDockManager baseDockManager;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _SonomaFormUnpinnedTabAreaLeft;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _SonomaFormUnpinnedTabAreaRight;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _SonomaFormUnpinnedTabAreaTop;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _SonomaFormUnpinnedTabAreaBottom;
        private Infragistics.Win.UltraWinDock.AutoHideControl _SonomaFormAutoHideControl;
        private System.ComponentModel.IContainer components;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow1;
        /// <summary>
        /// Code reaches the group grid, the key field text box and both status shapes through this
        /// panel's child panels.
        /// </summary>
        private MainPanel mainPanel1;
        /// <summary>
        /// Bound to Lockbox.LockboxID but placed off-screen and hidden; it appears to the user
        /// through the "NavigationTool" control container on the navigation toolbar.
        /// </summary>
        private Ice.Lib.Framework.EpiUltraComboPlus navControl;
        private Ice.Lib.Framework.EpiTreeViewPanel epiTreeViewPanel1;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea2;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow3;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea1;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow4;
        /// <summary>
        /// Assigned only in the EpiTransaction constructor; the handlers and overrides below
        /// dereference it.
        /// </summary>
        Transaction trans;

        /// <summary>
        /// Builds the controls only; no transaction, tree bindings or event handlers are set up by
        /// this overload.
        /// </summary>
        public LockboxGroupForm(Win2WebArgs args)
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The cast throws InvalidCastException if the transaction passed in is not this module's
        /// Transaction type.
        /// </summary>
        public LockboxGroupForm(EpiTransaction iTrans) : base(iTrans)
        {
            this.InitializeComponent();
            this.trans = ((Transaction)(iTrans));

            //Configure primary search
            if ((this.trans.PrimaryAdapter != null))
            {
                // The search form name is taken only when a primary adapter exists; otherwise
                // SearchName keeps its base value.
                this.SearchName = ((EpiBaseAdapter)(this.trans.PrimaryAdapter)).PrimarySearchForm;
            }

            // The key must match ultraStatusPanel1.Key in InitializeComponent; renaming either one
            // breaks this lookup.
            this.trans.StatusPanel = this.baseStatusBar.Panels["sbpStatus"];

            //Required to Pass ToolCollection into Transaction
            this.trans.TC = baseToolbarsManager.Tools;
            base.SetupToolbarImages(baseToolbarsManager);

            // The tree has two levels: groups keyed by LockboxGroup.GroupID, and under them
            // lockboxes keyed by Lockbox.LockboxID, captioned with a localized label followed by a
            // colon.
            string[] lockboxColumns = new string[] {"Lockbox.LockboxID"};
            string[] lockboxColumnDescriptions = new string[] {EpiString.GetString("treebindingLockB") + ":"};
            EpiTreeBinding[] bindings = new EpiTreeBinding[] {
                new EpiTreeBinding("LockboxGroup.GroupID",  EpiUIImages.IndexOf("TreeViewNode")),
                new EpiTreeBinding(lockboxColumns, lockboxColumnDescriptions, EpiUIImages.IndexOf("TreeViewNode"))
            };
            // Only the group level uses a column string with a caption; the lockbox level gets its
            // caption from the description array above.
            bindings[0].ColumnString = EpiString.GetString("treebindingGroup");
            bindings[0].ColumnCaption = true;
            this.epiTreeViewPanel1.EpiTreeView.EpiTreeBindings = bindings;
            this.epiTreeViewPanel1.TreeImages = EpiUIImages.SmallEnabledImages;

            this.epiTreeViewPanel1.AllowDrop = true;

            // The navigation combo's column filter is set to LockboxID.
            this.navControl.EpiCombo.SetColumnFilter(new string[] {"LockboxID"});

            // Subscribe to grid before insert, to catch delete/insert keystroke
            this.mainPanel1.groupPanel1.grdLockboxIDList.BeforeRowInsert += new Infragistics.Win.UltraWinGrid.BeforeRowInsertEventHandler(this.beforeRowInsert);
            // Subscribe to keydown event, to catch escape key and do undo in the grid
            this.mainPanel1.groupPanel1.grdLockboxIDList.KeyDown += new KeyEventHandler(this.grid_KeyDown);
            // Grid deletions are cancelled in the handler and done by the transaction instead, so
            // the grid never removes rows on its own.
            this.mainPanel1.groupPanel1.grdLockboxIDList.BeforeRowsDeleted +=new Infragistics.Win.UltraWinGrid.BeforeRowsDeletedEventHandler(this.grid_BeforeRowsDeleted);

            // Subscribe to control click, even if it goes in and changes a value, catch it before it turns red
		   this.mainPanel1.groupPanel1.txtKeyField.Validating += new System.ComponentModel.CancelEventHandler(this.keyFieldValidating);

            // These three subscriptions, like the grid and key-field ones, are mirrored by
            // unsubscriptions in Dispose; adding one here means adding its removal there.
            this.trans.LockboxView.EpiViewNotification += new EpiViewNotification(this.LockboxView_EpiViewNotification);
            this.trans.LockboxGroupView.EpiViewNotification += new EpiViewNotification(this.LockboxGroupView_EpiViewNotification);
            this.trans.BankAccountChange += new Transaction.BankAccountHandler(this.Trans_BankAccountChange);
        }

        /// <summary>
        /// Runs on every lockbox view notification and redraws the lockbox status shape from
        /// trans.CurrentLockboxStatus, not from the notification arguments.
        /// </summary>
        private void LockboxView_EpiViewNotification(EpiDataView view, EpiNotifyArgs args)
        {
            if (view.HasRow)
            {
                //eshape Init
                this.mainPanel1.lockboxDockPanel1.lockboxDetailPanel1.eshLBStatus.Enabled = true;
                this.mainPanel1.lockboxDockPanel1.lockboxDetailPanel1.eshLBStatus.Visible = true;

                // FailedLoad shows Danger, Loaded shows Success, LoadedWithErrors shows Warning,
                // and None hides the shape; a status not listed here leaves it shown with its
                // previous colour and caption.
                switch (trans.CurrentLockboxStatus)
                {
                    case Transaction.LockboxStatuses.FailedLoad:
                        this.mainPanel1.lockboxDockPanel1.lockboxDetailPanel1.eshLBStatus.Status = Ice.Lib.Framework.StatusTypes.Danger;
                        this.mainPanel1.lockboxDockPanel1.lockboxDetailPanel1.eshLBStatus.EnabledCaption = Ice.Lib.Framework.EpiString.GetString("eshapeFailed");
                        break;
                    case Transaction.LockboxStatuses.Loaded:
                        this.mainPanel1.lockboxDockPanel1.lockboxDetailPanel1.eshLBStatus.Status = Ice.Lib.Framework.StatusTypes.Success;
                        this.mainPanel1.lockboxDockPanel1.lockboxDetailPanel1.eshLBStatus.EnabledCaption = Ice.Lib.Framework.EpiString.GetString("eshapeLoaded");
                        break;
                    case Transaction.LockboxStatuses.LoadedWithErrors:
                        this.mainPanel1.lockboxDockPanel1.lockboxDetailPanel1.eshLBStatus.Status = Ice.Lib.Framework.StatusTypes.Warning;
                        this.mainPanel1.lockboxDockPanel1.lockboxDetailPanel1.eshLBStatus.EnabledCaption = Ice.Lib.Framework.EpiString.GetString("eshapeHasErrors");
                        break;
                    case Transaction.LockboxStatuses.None:
                        this.mainPanel1.lockboxDockPanel1.lockboxDetailPanel1.eshLBStatus.Visible = false;
                        this.mainPanel1.lockboxDockPanel1.lockboxDetailPanel1.eshLBStatus.Enabled = false;
                        break;
                }   
            }
            else
            {
                // With no current lockbox row, the shape is hidden whatever the status is.
                this.mainPanel1.lockboxDockPanel1.lockboxDetailPanel1.eshLBStatus.Enabled = false;
                this.mainPanel1.lockboxDockPanel1.lockboxDetailPanel1.eshLBStatus.Visible = false;
            }

            return;
        }

        /// <summary>
        /// The pay method combo list is rebuilt after a bank account change only while no lockbox
        /// row is current.
        /// </summary>
        private void Trans_BankAccountChange()
        {
            if (!this.trans.LockboxView.HasRow)
            {
                this.mainPanel1.groupPanel1.cmbPayMethod.ForceRefreshList();
            }
        }

        /// <summary>
        /// Does the same for the group status shape, driven by trans.GroupStatus.
        /// </summary>
        private void LockboxGroupView_EpiViewNotification(EpiDataView view, EpiNotifyArgs args)
        {
            if (view.HasRow)
            {
                //eshape Init
                this.mainPanel1.groupPanel1.eshLBGrpStatus.Enabled = true;
                this.mainPanel1.groupPanel1.eshLBGrpStatus.Visible = true;

                switch (trans.GroupStatus)
                {
                    case Transaction.GroupStatuses.Processing:
                        this.mainPanel1.groupPanel1.eshLBGrpStatus.Status = Ice.Lib.Framework.StatusTypes.Danger;
                        this.mainPanel1.groupPanel1.eshLBGrpStatus.EnabledCaption = Ice.Lib.Framework.EpiString.GetString("eshapeGrpProcessing");
                        break;
                    case Transaction.GroupStatuses.AllFilesLoaded:
                        this.mainPanel1.groupPanel1.eshLBGrpStatus.Status = Ice.Lib.Framework.StatusTypes.Success;
                        this.mainPanel1.groupPanel1.eshLBGrpStatus.EnabledCaption = Ice.Lib.Framework.EpiString.GetString("eshapeGrpReady");
                        break;
                    case Transaction.GroupStatuses.FilesLoadedWithErrors:
                        this.mainPanel1.groupPanel1.eshLBGrpStatus.Status = Ice.Lib.Framework.StatusTypes.Warning;
                        // FilesLoadedWithErrors uses the same caption as AllFilesLoaded, so only
                        // the Warning colour tells the two apart.
                        this.mainPanel1.groupPanel1.eshLBGrpStatus.EnabledCaption = Ice.Lib.Framework.EpiString.GetString("eshapeGrpReady");
                        break;
                    case Transaction.GroupStatuses.None:
                        this.mainPanel1.groupPanel1.eshLBGrpStatus.Enabled = false;
                        this.mainPanel1.groupPanel1.eshLBGrpStatus.Visible = false;
                        break;
                }
            }
            else
            {
                this.mainPanel1.groupPanel1.eshLBGrpStatus.Enabled = false;
                this.mainPanel1.groupPanel1.eshLBGrpStatus.Visible = false;
            }


        }


        /// <summary>
        ///      Enforce tidy coding practices (suppresses FXCop warnings)
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // clean up any objects here if disposing = true

            if (disposing)
            {
                // If any removal throws, the remaining removals are skipped and a message naming
                // this form is shown; components and the base form are still disposed afterwards.
                try
                {
                    this.mainPanel1.groupPanel1.txtKeyField.Validating -= new System.ComponentModel.CancelEventHandler(this.keyFieldValidating);

                    // Deregister the event handler that fires when the views are refreshed to ensure we don't have detached dataviews attempting to refresh themselves in older, unused instances of this user control
                    this.trans.LockboxView.EpiViewNotification -= new EpiViewNotification(this.LockboxView_EpiViewNotification);
                    this.trans.LockboxGroupView.EpiViewNotification -= new EpiViewNotification(this.LockboxGroupView_EpiViewNotification);

                    this.trans.BankAccountChange -= new Transaction.BankAccountHandler(Trans_BankAccountChange);

                    // Unsubscribe from grid before insert
                    this.mainPanel1.groupPanel1.grdLockboxIDList.BeforeRowInsert -= new Infragistics.Win.UltraWinGrid.BeforeRowInsertEventHandler(this.beforeRowInsert);
                    // Unsubscribe from keydown event
                    this.mainPanel1.groupPanel1.grdLockboxIDList.KeyDown -= new KeyEventHandler(this.grid_KeyDown);
                    this.mainPanel1.groupPanel1.grdLockboxIDList.BeforeRowsDeleted -= new Infragistics.Win.UltraWinGrid.BeforeRowsDeletedEventHandler(this.grid_BeforeRowsDeleted);


                }
                catch
                {
                    EpiMessageBox.Show(EpiString.GetString("EventDeregError") + this.Name);
                }
                if ((components != null))
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the form: the tree view sits in a left dock pane keyed "treeView", the main
        /// panel sits in the right document area, and there are three toolbars: the main menu,
        /// standard tools and navigation. Tools in baseToolbarsManager.Tools are the shared
        /// definitions; the toolbar and menu entries refer to them by matching key.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LockboxGroupForm));
            Ice.Lib.Framework.EpiStyleSettings epiStyleSettings3 = new Ice.Lib.Framework.EpiStyleSettings();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel1 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel2 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel3 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel4 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinToolbars.UltraToolbar FormMenuToolbar = new Infragistics.Win.UltraWinToolbars.UltraToolbar("MainMenu");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("FileMenu");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("EditMenu");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool3 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("ViewMenu");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool4 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("FavoritesMenu");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool5 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("ToolsMenu");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool6 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("ActionsMenu");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool7 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("HelpMenu");
            Infragistics.Win.UltraWinToolbars.UltraToolbar FileToolsToolbar = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Standard Tools");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("NewTool");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool8 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("NewMenuTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SaveTool");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool9 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("SaveMenuTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DeleteTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PrintTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PrintPreviewTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CutTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CopyTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PasteTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("UndoTool");
            Infragistics.Win.UltraWinToolbars.UltraToolbar NavigationToolbar = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Navigation Toolbar");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PrimarySearchTool");
            Infragistics.Win.UltraWinToolbars.ControlContainerTool controlContainerTool1 = new Infragistics.Win.UltraWinToolbars.ControlContainerTool("NavigationTool");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool10 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("FileMenu");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool("NewTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool12 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SaveTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool13 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DeleteTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool14 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PrintTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool15 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PrintPreviewTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool16 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExitTool");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool11 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("EditMenu");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool17 = new Infragistics.Win.UltraWinToolbars.ButtonTool("UndoTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool18 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CutTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool19 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CopyTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool20 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PasteTool");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool12 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("HelpMenu");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool21 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AboutTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool22 = new Infragistics.Win.UltraWinToolbars.ButtonTool("NewTool");
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool23 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SaveTool");
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool24 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DeleteTool");
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool25 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExitTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool26 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CutTool");
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool27 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CopyTool");
            Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool28 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PasteTool");
            Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool29 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AboutTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool30 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PrintTool");
            Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool31 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PrintPreviewTool");
            Infragistics.Win.Appearance appearance49 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance50 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool13 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("ToolsMenu");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("CustomizeTool", "");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool32 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SaveCustomTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool33 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TransUIUtilTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool34 = new Infragistics.Win.UltraWinToolbars.ButtonTool("RefreshTranslationTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool35 = new Infragistics.Win.UltraWinToolbars.ButtonTool("OptionsTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool36 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ResetLayoutsTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool37 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SaveCustomTool");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("CustomizeTool", "");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool38 = new Infragistics.Win.UltraWinToolbars.ButtonTool("logoTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool39 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TransUIUtilTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool40 = new Infragistics.Win.UltraWinToolbars.ButtonTool("RefreshTranslationTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool41 = new Infragistics.Win.UltraWinToolbars.ButtonTool("OptionsTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool42 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PrimarySearchTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool43 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ResetLayoutsTool");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool14 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("NewMenuTool");
            Infragistics.Win.UltraWinToolbars.ControlContainerTool controlContainerTool2 = new Infragistics.Win.UltraWinToolbars.ControlContainerTool("NavigationTool");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool15 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("ViewMenu");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool16 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("FavoritesMenu");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool17 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("ActionsMenu");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool44 = new Infragistics.Win.UltraWinToolbars.ButtonTool("LoadFile");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool45 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ProcessGroup");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool18 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("SaveMenuTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool46 = new Infragistics.Win.UltraWinToolbars.ButtonTool("UndoTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool47 = new Infragistics.Win.UltraWinToolbars.ButtonTool("LoadFile");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool48 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ProcessGroup");
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane2 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedLeft, new System.Guid("d90bb62a-1c8b-4e7b-820c-a0aa809580aa"));
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane1 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("65cbcfec-4a94-4712-84e0-aec7414c7d4f"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("d90bb62a-1c8b-4e7b-820c-a0aa809580aa"), -1);
            Infragistics.Win.UltraWinDock.DockAreaPane DocumentAreaHost1 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedRight, new System.Guid("35789508-0665-474a-a19b-99be0df556e1"));
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane2 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("a4f498a3-a8ce-4550-8be1-8002858dd137"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("35789508-0665-474a-a19b-99be0df556e1"), -1);
            this.epiTreeViewPanel1 = new Ice.Lib.Framework.EpiTreeViewPanel();
            this.mainPanel1 = new Erp.UI.App.LockboxGroupEntry.MainPanel();
            this.navControl = new Ice.Lib.Framework.EpiUltraComboPlus();
            this.baseStatusBar = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
            this.baseToolbarsManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._SonomaForm_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._SonomaForm_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._SonomaForm_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._SonomaForm_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.baseDockManager = new Infragistics.Win.UltraWinDock.UltraDockManager(this.components);
            this._SonomaFormUnpinnedTabAreaLeft = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._SonomaFormUnpinnedTabAreaRight = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._SonomaFormUnpinnedTabAreaTop = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._SonomaFormUnpinnedTabAreaBottom = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._SonomaFormAutoHideControl = new Infragistics.Win.UltraWinDock.AutoHideControl();
            this.dockableWindow1 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.windowDockingArea1 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.dockableWindow3 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow4 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.windowDockingArea2 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            ((System.ComponentModel.ISupportInitialize)(this.baseStatusBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.baseToolbarsManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.baseDockManager)).BeginInit();
            this.windowDockingArea1.SuspendLayout();
            this.dockableWindow3.SuspendLayout();
            this.dockableWindow4.SuspendLayout();
            this.windowDockingArea2.SuspendLayout();
            this.SuspendLayout();
            // 
            // epiTreeViewPanel1
            // 
            this.epiTreeViewPanel1.EpiGuid = "3606dc3b-4151-411a-a7e1-e417c71c19cf";
            this.epiTreeViewPanel1.EpiTreeBindings = new Ice.Lib.Framework.EpiTreeBinding[0];
            this.epiTreeViewPanel1.HasSingleAttachNode = false;
            this.epiTreeViewPanel1.Location = new System.Drawing.Point(0, 18);
            this.epiTreeViewPanel1.Name = "epiTreeViewPanel1";
            resources.ApplyResources(this.epiTreeViewPanel1, "epiTreeViewPanel1");
            this.epiTreeViewPanel1.Size = new System.Drawing.Size(173, 574);
            this.epiTreeViewPanel1.TabIndex = 42;
            this.epiTreeViewPanel1.TabStop = false;
            // 
            // mainPanel1
            // 
            this.mainPanel1.AutoScroll = true;
            this.mainPanel1.EpiGuid = "65ad0f2d-e5e4-4f95-b7cf-52342f6058f6";
            this.mainPanel1.EpiSelectedSheet = null;
            this.mainPanel1.Location = new System.Drawing.Point(0, 18);
            this.mainPanel1.Name = "mainPanel1";
            this.mainPanel1.Size = new System.Drawing.Size(716, 574);
            this.mainPanel1.TabIndex = 1;
            // 
            // navControl
            // 
            this.navControl.ChangesRows = true;
            this.navControl.EpiBinding = "Lockbox.LockboxID";
            this.navControl.EpiGuid = "cb27bd11-f6d2-44a0-8686-16db4b4cd048";
            epiStyleSettings3.ApplyToChildren = true;
            epiStyleSettings3.StyleSetCategory = "EpiUltraComboPlus";
            this.navControl.EpiStyleSettings = epiStyleSettings3;
            this.navControl.Location = new System.Drawing.Point(-10000, -10000);
            this.navControl.Name = "navControl";
            this.navControl.Size = new System.Drawing.Size(304, 24);
            this.navControl.TabIndex = 37;
            this.navControl.TabStop = false;
            this.navControl.Visible = false;
            // 
            // baseStatusBar
            // 
            this.baseStatusBar.Location = new System.Drawing.Point(0, 642);
            this.baseStatusBar.Name = "baseStatusBar";
            ultraStatusPanel1.Key = "sbpStatus";
            ultraStatusPanel1.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Adjustable;
            resources.ApplyResources(ultraStatusPanel1, "ultraStatusPanel1");
            ultraStatusPanel2.Key = "sbpCompany";
            ultraStatusPanel2.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Spring;
            resources.ApplyResources(ultraStatusPanel2, "ultraStatusPanel2");
            ultraStatusPanel3.Key = "sbpDate";
            ultraStatusPanel3.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Spring;
            ultraStatusPanel3.Style = Infragistics.Win.UltraWinStatusBar.PanelStyle.Date;
            resources.ApplyResources(ultraStatusPanel3, "ultraStatusPanel3");
            ultraStatusPanel4.Key = "sbpTime";
            ultraStatusPanel4.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Spring;
            ultraStatusPanel4.Style = Infragistics.Win.UltraWinStatusBar.PanelStyle.Time;
            resources.ApplyResources(ultraStatusPanel4, "ultraStatusPanel4");
            this.baseStatusBar.Panels.AddRange(new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel[] {
            ultraStatusPanel1,
            ultraStatusPanel2,
            ultraStatusPanel3,
            ultraStatusPanel4});
            this.baseStatusBar.Size = new System.Drawing.Size(894, 20);
            this.baseStatusBar.TabIndex = 0;
            // 
            // baseToolbarsManager
            // 
            this.baseToolbarsManager.DesignerFlags = 0;
            this.baseToolbarsManager.DockWithinContainer = this;
            this.baseToolbarsManager.DockWithinContainerBaseType = typeof(Ice.Lib.Framework.EpiBaseForm);
            this.baseToolbarsManager.ShowFullMenusDelay = 500;
            FormMenuToolbar.DockedColumn = 0;
            FormMenuToolbar.DockedRow = 0;
            FormMenuToolbar.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupMenuTool1,
            popupMenuTool2,
            popupMenuTool3,
            popupMenuTool4,
            popupMenuTool5,
            popupMenuTool6,
            popupMenuTool7});
            resources.ApplyResources(FormMenuToolbar, "ultraToolbar1");
            FileToolsToolbar.DockedColumn = 0;
            FileToolsToolbar.DockedRow = 1;
            FileToolsToolbar.FloatingSize = new System.Drawing.Size(210, 22);
            buttonTool4.InstanceProps.IsFirstInGroup = true;
            buttonTool6.InstanceProps.IsFirstInGroup = true;
            FileToolsToolbar.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1,
            popupMenuTool8,
            buttonTool2,
            popupMenuTool9,
            buttonTool3,
            buttonTool4,
            buttonTool5,
            buttonTool6,
            buttonTool7,
            buttonTool8,
            buttonTool9});
            resources.ApplyResources(FileToolsToolbar, "ultraToolbar2");
            NavigationToolbar.DockedColumn = 1;
            NavigationToolbar.DockedRow = 1;
            controlContainerTool1.ControlName = "navControl";
            NavigationToolbar.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool10,
            controlContainerTool1});
            resources.ApplyResources(NavigationToolbar, "ultraToolbar3");
            this.baseToolbarsManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            FormMenuToolbar,
            FileToolsToolbar,
            NavigationToolbar});
            popupMenuTool10.DropDownArrowStyle = Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.Standard;
            resources.ApplyResources(popupMenuTool10.SharedPropsInternal, "popupMenuTool10.SharedPropsInternal");
            popupMenuTool10.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool11,
            buttonTool12,
            buttonTool13,
            buttonTool14,
            buttonTool15,
            buttonTool16});
            popupMenuTool10.ForceApplyResources = "SharedPropsInternal";
            popupMenuTool11.DropDownArrowStyle = Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.Standard;
            resources.ApplyResources(popupMenuTool11.SharedPropsInternal, "popupMenuTool11.SharedPropsInternal");
            buttonTool18.InstanceProps.IsFirstInGroup = true;
            popupMenuTool11.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool17,
            buttonTool18,
            buttonTool19,
            buttonTool20});
            popupMenuTool11.ForceApplyResources = "SharedPropsInternal";
            popupMenuTool12.DropDownArrowStyle = Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.Standard;
            resources.ApplyResources(popupMenuTool12.SharedPropsInternal, "popupMenuTool12.SharedPropsInternal");
            popupMenuTool12.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool21});
            popupMenuTool12.ForceApplyResources = "SharedPropsInternal";
            appearance35.Image = 0;
            buttonTool22.SharedPropsInternal.AppearancesLarge.Appearance = appearance35;
            appearance36.Image = 0;
            buttonTool22.SharedPropsInternal.AppearancesSmall.Appearance = appearance36;
            resources.ApplyResources(buttonTool22.SharedPropsInternal, "buttonTool22.SharedPropsInternal");
            buttonTool22.ForceApplyResources = "SharedPropsInternal";
            appearance37.Image = 2;
            buttonTool23.SharedPropsInternal.AppearancesLarge.Appearance = appearance37;
            appearance38.Image = 2;
            buttonTool23.SharedPropsInternal.AppearancesSmall.Appearance = appearance38;
            resources.ApplyResources(buttonTool23.SharedPropsInternal, "buttonTool23.SharedPropsInternal");
            buttonTool23.ForceApplyResources = "SharedPropsInternal";
            appearance39.Image = 3;
            buttonTool24.SharedPropsInternal.AppearancesLarge.Appearance = appearance39;
            appearance40.Image = 3;
            buttonTool24.SharedPropsInternal.AppearancesSmall.Appearance = appearance40;
            resources.ApplyResources(buttonTool24.SharedPropsInternal, "buttonTool24.SharedPropsInternal");
            buttonTool24.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlDel;
            buttonTool24.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool25.SharedPropsInternal, "buttonTool25.SharedPropsInternal");
            buttonTool25.ForceApplyResources = "SharedPropsInternal";
            appearance41.Image = 4;
            buttonTool26.SharedPropsInternal.AppearancesLarge.Appearance = appearance41;
            appearance42.Image = 4;
            buttonTool26.SharedPropsInternal.AppearancesSmall.Appearance = appearance42;
            resources.ApplyResources(buttonTool26.SharedPropsInternal, "buttonTool26.SharedPropsInternal");
            buttonTool26.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
            buttonTool26.ForceApplyResources = "SharedPropsInternal";
            appearance43.Image = 5;
            buttonTool27.SharedPropsInternal.AppearancesLarge.Appearance = appearance43;
            appearance44.Image = 5;
            buttonTool27.SharedPropsInternal.AppearancesSmall.Appearance = appearance44;
            resources.ApplyResources(buttonTool27.SharedPropsInternal, "buttonTool27.SharedPropsInternal");
            buttonTool27.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
            buttonTool27.ForceApplyResources = "SharedPropsInternal";
            appearance45.Image = 6;
            buttonTool28.SharedPropsInternal.AppearancesLarge.Appearance = appearance45;
            appearance46.Image = 6;
            buttonTool28.SharedPropsInternal.AppearancesSmall.Appearance = appearance46;
            resources.ApplyResources(buttonTool28.SharedPropsInternal, "buttonTool28.SharedPropsInternal");
            buttonTool28.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
            buttonTool28.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool29.SharedPropsInternal, "buttonTool29.SharedPropsInternal");
            buttonTool29.ForceApplyResources = "SharedPropsInternal";
            appearance47.Image = 8;
            buttonTool30.SharedPropsInternal.AppearancesLarge.Appearance = appearance47;
            appearance48.Image = 8;
            buttonTool30.SharedPropsInternal.AppearancesSmall.Appearance = appearance48;
            resources.ApplyResources(buttonTool30.SharedPropsInternal, "buttonTool30.SharedPropsInternal");
            buttonTool30.ForceApplyResources = "SharedPropsInternal";
            appearance49.Image = 7;
            buttonTool31.SharedPropsInternal.AppearancesLarge.Appearance = appearance49;
            appearance50.Image = 7;
            buttonTool31.SharedPropsInternal.AppearancesSmall.Appearance = appearance50;
            resources.ApplyResources(buttonTool31.SharedPropsInternal, "buttonTool31.SharedPropsInternal");
            buttonTool31.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftP;
            buttonTool31.ForceApplyResources = "SharedPropsInternal";
            popupMenuTool13.DropDownArrowStyle = Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.Standard;
            resources.ApplyResources(popupMenuTool13.SharedPropsInternal, "popupMenuTool13.SharedPropsInternal");
            stateButtonTool1.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
            popupMenuTool13.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            stateButtonTool1,
            buttonTool32,
            buttonTool33,
            buttonTool34,
            buttonTool35,
            buttonTool36});
            popupMenuTool13.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool37.SharedPropsInternal, "buttonTool37.SharedPropsInternal");
            buttonTool37.ForceApplyResources = "SharedPropsInternal";
            stateButtonTool2.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
            resources.ApplyResources(stateButtonTool2.SharedPropsInternal, "stateButtonTool2.SharedPropsInternal");
            stateButtonTool2.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool38.SharedPropsInternal, "buttonTool38.SharedPropsInternal");
            buttonTool38.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool39.SharedPropsInternal, "buttonTool39.SharedPropsInternal");
            buttonTool39.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool40.SharedPropsInternal, "buttonTool40.SharedPropsInternal");
            buttonTool40.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool41.SharedPropsInternal, "buttonTool41.SharedPropsInternal");
            buttonTool41.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool42.SharedPropsInternal, "buttonTool42.SharedPropsInternal");
            buttonTool42.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool43.SharedPropsInternal, "buttonTool43.SharedPropsInternal");
            buttonTool43.ForceApplyResources = "SharedPropsInternal";
            popupMenuTool14.DropDownArrowStyle = Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.Segmented;
            controlContainerTool2.ControlName = "navControl";
            resources.ApplyResources(controlContainerTool2.SharedPropsInternal, "controlContainerTool2.SharedPropsInternal");
            controlContainerTool2.ForceApplyResources = "SharedPropsInternal";
            popupMenuTool15.DropDownArrowStyle = Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.Standard;
            resources.ApplyResources(popupMenuTool15.SharedPropsInternal, "popupMenuTool15.SharedPropsInternal");
            popupMenuTool15.SharedPropsInternal.Visible = false;
            popupMenuTool15.ForceApplyResources = "SharedPropsInternal";
            popupMenuTool16.DropDownArrowStyle = Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.Standard;
            resources.ApplyResources(popupMenuTool16.SharedPropsInternal, "popupMenuTool16.SharedPropsInternal");
            popupMenuTool16.SharedPropsInternal.Visible = false;
            popupMenuTool16.ForceApplyResources = "SharedPropsInternal";
            popupMenuTool17.DropDownArrowStyle = Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.Standard;
            resources.ApplyResources(popupMenuTool17.SharedPropsInternal, "popupMenuTool17.SharedPropsInternal");
            popupMenuTool17.SharedPropsInternal.Visible = false;
            popupMenuTool17.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool44,
            buttonTool45});
            popupMenuTool17.ForceApplyResources = "SharedPropsInternal";
            popupMenuTool18.DropDownArrowStyle = Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.Segmented;
            popupMenuTool18.SharedPropsInternal.Visible = false;
            resources.ApplyResources(buttonTool46.SharedPropsInternal, "buttonTool44.SharedPropsInternal");
            buttonTool46.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlZ;
            buttonTool46.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool47.SharedPropsInternal, "buttonTool47.SharedPropsInternal");
            buttonTool47.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool48.SharedPropsInternal, "buttonTool48.SharedPropsInternal");
            buttonTool48.ForceApplyResources = "SharedPropsInternal";
            this.baseToolbarsManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupMenuTool10,
            popupMenuTool11,
            popupMenuTool12,
            buttonTool22,
            buttonTool23,
            buttonTool24,
            buttonTool25,
            buttonTool26,
            buttonTool27,
            buttonTool28,
            buttonTool29,
            buttonTool30,
            buttonTool31,
            popupMenuTool13,
            buttonTool37,
            stateButtonTool2,
            buttonTool38,
            buttonTool39,
            buttonTool40,
            buttonTool41,
            buttonTool42,
            buttonTool43,
            popupMenuTool14,
            controlContainerTool2,
            popupMenuTool15,
            popupMenuTool16,
            popupMenuTool17,
            popupMenuTool18,
            buttonTool46,
            buttonTool47,
            buttonTool48});
            this._SonomaForm_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._SonomaForm_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
            this._SonomaForm_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._SonomaForm_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._SonomaForm_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 50);
            this._SonomaForm_Toolbars_Dock_Area_Left.Name = "_SonomaForm_Toolbars_Dock_Area_Left";
            this._SonomaForm_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 592);
            this._SonomaForm_Toolbars_Dock_Area_Left.ToolbarsManager = this.baseToolbarsManager;
            // 
            // _SonomaForm_Toolbars_Dock_Area_Right
            // 
            this._SonomaForm_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._SonomaForm_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
            this._SonomaForm_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._SonomaForm_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._SonomaForm_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(894, 50);
            this._SonomaForm_Toolbars_Dock_Area_Right.Name = "_SonomaForm_Toolbars_Dock_Area_Right";
            this._SonomaForm_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 592);
            this._SonomaForm_Toolbars_Dock_Area_Right.ToolbarsManager = this.baseToolbarsManager;
            // 
            // _SonomaForm_Toolbars_Dock_Area_Top
            // 
            this._SonomaForm_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._SonomaForm_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
            this._SonomaForm_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._SonomaForm_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._SonomaForm_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._SonomaForm_Toolbars_Dock_Area_Top.Name = "_SonomaForm_Toolbars_Dock_Area_Top";
            this._SonomaForm_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(894, 50);
            this._SonomaForm_Toolbars_Dock_Area_Top.ToolbarsManager = this.baseToolbarsManager;
            // 
            // _SonomaForm_Toolbars_Dock_Area_Bottom
            // 
            this._SonomaForm_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._SonomaForm_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
            this._SonomaForm_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._SonomaForm_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._SonomaForm_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 642);
            this._SonomaForm_Toolbars_Dock_Area_Bottom.Name = "_SonomaForm_Toolbars_Dock_Area_Bottom";
            this._SonomaForm_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(894, 0);
            this._SonomaForm_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.baseToolbarsManager;
            // 
            // baseDockManager
            // 
            dockAreaPane2.DockedBefore = new System.Guid("35789508-0665-474a-a19b-99be0df556e1");
            dockableControlPane1.Control = this.epiTreeViewPanel1;
            dockableControlPane1.Key = "treeView";
            dockableControlPane1.OriginalControlBounds = new System.Drawing.Rectangle(716, 13, 150, 150);
            dockableControlPane1.Size = new System.Drawing.Size(100, 100);
            resources.ApplyResources(dockableControlPane1, "dockableControlPane1");
            dockAreaPane2.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane1});
            dockAreaPane2.Size = new System.Drawing.Size(173, 592);
            DocumentAreaHost1.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.TabGroup;
            dockableControlPane2.Control = this.mainPanel1;
            dockableControlPane2.OriginalControlBounds = new System.Drawing.Rectangle(72, 40, 552, 312);
            dockableControlPane2.Size = new System.Drawing.Size(100, 100);
            resources.ApplyResources(dockableControlPane2, "dockableControlPane2");
            DocumentAreaHost1.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane2});
            DocumentAreaHost1.Size = new System.Drawing.Size(716, 592);
            DocumentAreaHost1.UnfilledSize = new System.Drawing.Size(100, 100);
            this.baseDockManager.DockAreas.AddRange(new Infragistics.Win.UltraWinDock.DockAreaPane[] {
            dockAreaPane2,
            DocumentAreaHost1});
            this.baseDockManager.HostControl = this;
            this.baseDockManager.LayoutStyle = Infragistics.Win.UltraWinDock.DockAreaLayoutStyle.LightweightChildControl;
            this.baseDockManager.ShowCloseButton = false;
            // 
            // _SonomaFormUnpinnedTabAreaLeft
            // 
            this._SonomaFormUnpinnedTabAreaLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this._SonomaFormUnpinnedTabAreaLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._SonomaFormUnpinnedTabAreaLeft.Location = new System.Drawing.Point(0, 50);
            this._SonomaFormUnpinnedTabAreaLeft.Name = "_SonomaFormUnpinnedTabAreaLeft";
            this._SonomaFormUnpinnedTabAreaLeft.Owner = this.baseDockManager;
            this._SonomaFormUnpinnedTabAreaLeft.Size = new System.Drawing.Size(0, 592);
            this._SonomaFormUnpinnedTabAreaLeft.TabIndex = 6;
            // 
            // _SonomaFormUnpinnedTabAreaRight
            // 
            this._SonomaFormUnpinnedTabAreaRight.Dock = System.Windows.Forms.DockStyle.Right;
            this._SonomaFormUnpinnedTabAreaRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._SonomaFormUnpinnedTabAreaRight.Location = new System.Drawing.Point(894, 50);
            this._SonomaFormUnpinnedTabAreaRight.Name = "_SonomaFormUnpinnedTabAreaRight";
            this._SonomaFormUnpinnedTabAreaRight.Owner = this.baseDockManager;
            this._SonomaFormUnpinnedTabAreaRight.Size = new System.Drawing.Size(0, 592);
            this._SonomaFormUnpinnedTabAreaRight.TabIndex = 7;
            // 
            // _SonomaFormUnpinnedTabAreaTop
            // 
            this._SonomaFormUnpinnedTabAreaTop.Dock = System.Windows.Forms.DockStyle.Top;
            this._SonomaFormUnpinnedTabAreaTop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._SonomaFormUnpinnedTabAreaTop.Location = new System.Drawing.Point(0, 50);
            this._SonomaFormUnpinnedTabAreaTop.Name = "_SonomaFormUnpinnedTabAreaTop";
            this._SonomaFormUnpinnedTabAreaTop.Owner = this.baseDockManager;
            this._SonomaFormUnpinnedTabAreaTop.Size = new System.Drawing.Size(894, 0);
            this._SonomaFormUnpinnedTabAreaTop.TabIndex = 8;
            // 
            // _SonomaFormUnpinnedTabAreaBottom
            // 
            this._SonomaFormUnpinnedTabAreaBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._SonomaFormUnpinnedTabAreaBottom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._SonomaFormUnpinnedTabAreaBottom.Location = new System.Drawing.Point(0, 642);
            this._SonomaFormUnpinnedTabAreaBottom.Name = "_SonomaFormUnpinnedTabAreaBottom";
            this._SonomaFormUnpinnedTabAreaBottom.Owner = this.baseDockManager;
            this._SonomaFormUnpinnedTabAreaBottom.Size = new System.Drawing.Size(894, 0);
            this._SonomaFormUnpinnedTabAreaBottom.TabIndex = 9;
            // 
            // _SonomaFormAutoHideControl
            // 
            this._SonomaFormAutoHideControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._SonomaFormAutoHideControl.Location = new System.Drawing.Point(0, 0);
            this._SonomaFormAutoHideControl.Name = "_SonomaFormAutoHideControl";
            this._SonomaFormAutoHideControl.Owner = this.baseDockManager;
            this._SonomaFormAutoHideControl.TabIndex = 10;
            // 
            // dockableWindow1
            // 
            this.dockableWindow1.Location = new System.Drawing.Point(0, 0);
            this.dockableWindow1.Name = "dockableWindow1";
            this.dockableWindow1.TabIndex = 0;
            // 
            // windowDockingArea1
            // 
            this.windowDockingArea1.Controls.Add(this.dockableWindow3);
            this.windowDockingArea1.Dock = System.Windows.Forms.DockStyle.Left;
            this.windowDockingArea1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea1.Location = new System.Drawing.Point(0, 50);
            this.windowDockingArea1.Name = "windowDockingArea1";
            this.windowDockingArea1.Owner = this.baseDockManager;
            this.windowDockingArea1.Size = new System.Drawing.Size(178, 592);
            this.windowDockingArea1.TabIndex = 43;
            // 
            // dockableWindow3
            // 
            this.dockableWindow3.Controls.Add(this.epiTreeViewPanel1);
            this.dockableWindow3.Location = new System.Drawing.Point(0, 0);
            this.dockableWindow3.Name = "dockableWindow3";
            this.dockableWindow3.Owner = this.baseDockManager;
            this.dockableWindow3.Size = new System.Drawing.Size(173, 592);
            this.dockableWindow3.TabIndex = 49;
            // 
            // dockableWindow4
            // 
            this.dockableWindow4.Controls.Add(this.mainPanel1);
            this.dockableWindow4.Location = new System.Drawing.Point(0, 0);
            this.dockableWindow4.Name = "dockableWindow4";
            this.dockableWindow4.Owner = this.baseDockManager;
            this.dockableWindow4.Size = new System.Drawing.Size(716, 592);
            this.dockableWindow4.TabIndex = 50;
            // 
            // windowDockingArea2
            // 
            this.windowDockingArea2.Controls.Add(this.dockableWindow4);
            this.windowDockingArea2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea2.Location = new System.Drawing.Point(178, 50);
            this.windowDockingArea2.Name = "windowDockingArea2";
            this.windowDockingArea2.Owner = this.baseDockManager;
            this.windowDockingArea2.Size = new System.Drawing.Size(716, 592);
            this.windowDockingArea2.TabIndex = 44;
            // 
            // LockboxGroupForm
            // 
            this.ClientSize = new System.Drawing.Size(894, 662);
            this.Controls.Add(this._SonomaFormAutoHideControl);
            this.Controls.Add(this.navControl);
            this.Controls.Add(this.dockableWindow1);
            this.Controls.Add(this.windowDockingArea2);
            this.Controls.Add(this.windowDockingArea1);
            this.Controls.Add(this._SonomaFormUnpinnedTabAreaTop);
            this.Controls.Add(this._SonomaFormUnpinnedTabAreaBottom);
            this.Controls.Add(this._SonomaFormUnpinnedTabAreaLeft);
            this.Controls.Add(this._SonomaFormUnpinnedTabAreaRight);
            this.Controls.Add(this._SonomaForm_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._SonomaForm_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._SonomaForm_Toolbars_Dock_Area_Bottom);
            this.Controls.Add(this.baseStatusBar);
            this.Controls.Add(this._SonomaForm_Toolbars_Dock_Area_Top);
            this.EpiGuid = "2dcd1674-5e34-4d98-b493-c75747027376";
            this.Name = "LockboxGroupForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.baseStatusBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.baseToolbarsManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.baseDockManager)).EndInit();
            this.windowDockingArea1.ResumeLayout(false);
            this.dockableWindow3.ResumeLayout(false);
            this.dockableWindow4.ResumeLayout(false);
            this.windowDockingArea2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        protected override void OnClickNew()
        {
            this.OnClickNew(string.Empty);    
        }

        /// <summary>
        /// Creation happens only when the transaction reports success; the sheet switches only if
        /// the matching sheet is not already active, and the key is upper-cased, so matching
        /// ignores case.
        /// </summary>
        protected override void OnClickNew(string newButtonText)
        {
            // Read once, before any record is created, so the sheet-change test compares against
            // the sheet that was active when the command arrived.
            string activeSheet = Ice.Lib.Framework.FormFunctions.GetActiveSheetKey(this.mainPanel1);
            switch (newButtonText.ToUpper())
            {
                case "NEWGROUP":
                    if ((this.trans.GetNew()) && (activeSheet != "group"))
                    {
                        this.mainPanel1.ActivateSheet("group");
                    }
                    break;
                case "NEWLB":
                    if ((this.trans.GetNewLockbox()) && (activeSheet != "lockbox"))
                    {
                        this.mainPanel1.ActivateSheet("lockbox");
                        // A new lockbox also opens the detail sheet inside the lockbox dock panel,
                        // since that is where its fields are edited.
                        this.mainPanel1.lockboxDockPanel1.ActivateSheet("lockboxdetail");
                    }
                    break;
                // An empty key comes from the plain New button and the parameterless overload. It
                // recurses once with an explicit key chosen from the active sheet; on any other
                // sheet nothing is created.
                case "":
                    // If there wasn't any value passed then this is easy, just call NewGroup.
                    if (activeSheet == "group")
                    {
                        this.OnClickNew("NEWGROUP");
                    }
                    else
                    {
                        if (activeSheet == "lockboxdetail")
                            this.OnClickNew("NEWLB");
                    }
                    break;
            }
        }

        /// <summary>
        /// The boolean result of trans.Update is not used by this wrapper.
        /// </summary>
        private void UpdateData()
        {
            // Make sure there are no errors before saving
            this.trans.Update();            
        }

        /// <summary>
        /// The grid is never allowed to add a row itself. The insert is cancelled and routed
        /// through OnClickNew so records are only created by the transaction; the current event is
        /// set before the call so the save ahead of the new row is confirmed as on a row change.
        /// </summary>
        private void beforeRowInsert(object sender, Infragistics.Win.UltraWinGrid.BeforeRowInsertEventArgs e)
        {
            e.Cancel = true;
            this.trans.SetCurrentEvent(TransactionEvent.StatusEvent);
            // The grid lists lockboxes, so an insert there adds a lockbox whatever sheet is active.
            this.OnClickNew("NEWLB");    
        }

        /// <summary>
        /// Escape in the grid runs the same undo sequence as the toolbar Undo command; other keys
        /// are left to the grid.
        /// </summary>
        private void grid_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Undo();
            }           
        }

        private void grid_BeforeRowsDeleted(object sender, Infragistics.Win.UltraWinGrid.BeforeRowsDeletedEventArgs e)
        {
            e.Cancel = true;
            this.trans.Delete();
        }

        /// <summary>
        /// Menus are reset after the undo so their enabled states match the restored data, and
        /// NotifyAll makes the views raise notifications, which also redraws the status shapes.
        /// </summary>
        private void Undo()
        {
            this.trans.Undo();
            this.trans.ResetMenus();
            this.trans.NotifyAll();
        }

        protected override void OnClickUndo()
        {

            this.Undo();

        }

        /// <summary>
        /// Saving goes through UpdateData; unlike OnClosing, the outcome here has no effect on the
        /// form.
        /// </summary>
        protected override void OnClickSave()
        {
            try
            {
                UpdateData();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Refresh and Delete both reset the menus afterwards, because the current record may
        /// change or disappear.
        /// </summary>
        protected override void OnClickRefresh()
        {
            this.trans.Refresh();
            this.trans.ResetMenus();
        }

        protected override void OnClickDelete()
        {
            this.trans.Delete();
            this.trans.ResetMenus();
        }

        /// <summary>
        /// Empties the transaction's datasets; no menu reset follows here.
        /// </summary>
        protected override void OnClickClear()
        {
            this.trans.ClearDataSets();
        }

        /// <summary>
        /// The keys match the "LoadFile" and "ProcessGroup" button tools defined in
        /// InitializeComponent, and the base handler still runs for every key, including these two.
        /// </summary>
        protected override void OnClickMiscTool(string ToolKey)
        {
            switch (ToolKey)
            {
                case "LoadFile":
                    this.trans.LoadFile();
                    break;
                case "ProcessGroup":
                    this.trans.ProcessGroup();
                    break;
            }
            
            base.OnClickMiscTool(ToolKey);
        }

        /// <summary>
        /// Searches return a rows dataset and allow a single selection, so at most one record is
        /// chosen per search.
        /// </summary>
        protected override void OnClickSearch(SearchOptions options)
        {
            //This method is called when the user clicks the Primary Search Button
            options.DataSetMode = Ice.Lib.Searches.DataSetMode.RowsDataSet;

            options.SelectMode = Ice.Lib.Searches.SelectMode.SingleSelect;
            this.trans.InvokeSearch(options);
        }
		
		/// <summary>
		/// When ValidateKeyField returns false, cancelling keeps focus in the key field; menus are
		/// reset whether or not it passes.
		/// </summary>
		private void keyFieldValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = !this.trans.ValidateKeyField(this.mainPanel1.groupPanel1.txtKeyField);
			
            this.trans.ResetMenus();
		}
		
		private void SetupCombos()
		{
		}

        /// <summary>
        /// The base display setup runs first, then the local combo setup.
        /// </summary>
        protected override void SetDisplay()
        {
            base.SetDisplay();
            this.SetupCombos();
        }

        /// <summary>
        /// The Closing event is set before the update so the transaction treats the save as part of
        /// closing. If the update returns false, closing is cancelled and the base OnClosing is not
        /// called.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            this.trans.SetCurrentEvent(Ice.Lib.Framework.TransactionEvent.Closing);
            if (this.trans.Update())
            {
                base.OnClosing(e);
            }
            else
            {
                e.Cancel = true;
            }

        }

        /// <summary>
        /// The base load must run first to wire events. The two action tools then get framework
        /// images, with the same appearance object used for both their large and small display.
        /// </summary>
        protected override void OnFormLoad()
        {
            // Required to wire-up events
            base.OnFormLoad();

            Infragistics.Win.Appearance appearance = new Infragistics.Win.Appearance();
            appearance.Image = EpiUIImages.GetImage("InternalAction");
            this.baseToolbarsManager.Tools["LoadFile"].SharedProps.AppearancesLarge.Appearance = appearance;
            this.baseToolbarsManager.Tools["LoadFile"].SharedProps.AppearancesSmall.Appearance = appearance;

            appearance = new Infragistics.Win.Appearance();
            appearance.Image = EpiUIImages.GetImage("ExternalProcess");
            this.baseToolbarsManager.Tools["ProcessGroup"].SharedProps.AppearancesLarge.Appearance = appearance;
            this.baseToolbarsManager.Tools["ProcessGroup"].SharedProps.AppearancesSmall.Appearance = appearance;
        }

        /// <summary>
        /// OnFormLoaded is required to do some additional modifications to the form that could not be done
        /// within OnFormLoad as the form has not yet been loaded
        /// </summary>
        protected override void OnFormLoaded()
        {
            // Menus are reset only after the base has finished loading, so their state reflects
            // the loaded form.
            base.OnFormLoaded();
            this.trans.ResetMenus();
        }
    }
}
