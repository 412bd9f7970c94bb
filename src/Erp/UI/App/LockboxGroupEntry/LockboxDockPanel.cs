/*
 * Hosts a single LockboxDetailPanel in the docking framework. The panel sits in a dockable window
 * inside a fill-docked docking area, both owned by the inherited baseDockManager, which shows it
 * as a captionless pane in a left-docked tab group.
 */
using Ice.Lib;
using System.ComponentModel;
using System.Windows.Forms;
using Ice.Lib.Framework;
using Infragistics.Win.UltraWinDock;

namespace Erp.UI.App.LockboxGroupEntry
{
    public class LockboxDockPanel : Ice.Lib.Framework.EpiDockManagerPanel
    {
        /// <summary>
        /// This is public so the host can reach the detail controls, and its TabDockManager is set
        /// to this panel's dock manager.
        /// </summary>
        public LockboxDetailPanel lockboxDetailPanel1;
        private WindowDockingArea windowDockingArea1;
        private DockableWindow dockableWindow2;
        private IContainer components;

        public LockboxDockPanel()
        {
            InitializeComponent();
        }


        #region IDispose implementation
        protected override void Dispose(bool disposing)
        {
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

        #region Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane1 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedLeft, new System.Guid("75ce4b1e-c663-4477-ba87-a322fc718808"));
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane1 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("1224b419-a035-4f65-b1fa-0d5f8de2d839"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("75ce4b1e-c663-4477-ba87-a322fc718808"), -1);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LockboxDockPanel));
            this.lockboxDetailPanel1 = new Erp.UI.App.LockboxGroupEntry.LockboxDetailPanel();
            this.windowDockingArea1 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.dockableWindow2 = new Infragistics.Win.UltraWinDock.DockableWindow();
            ((System.ComponentModel.ISupportInitialize)(this.baseDockManager)).BeginInit();
            this.windowDockingArea1.SuspendLayout();
            this.dockableWindow2.SuspendLayout();
            this.SuspendLayout();
            // 
            // baseDockManager
            // 
            this.baseDockManager.DefaultGroupSettings.TabLocation = Infragistics.Win.UltraWinDock.Location.Left;
            this.baseDockManager.DefaultGroupSettings.TabStyle = Infragistics.Win.UltraWinTabs.TabStyle.Flat;
            this.baseDockManager.DefaultPaneSettings.ShowCaption = Infragistics.Win.DefaultableBoolean.False;
            dockAreaPane1.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.TabGroup;
            dockableControlPane1.Control = this.lockboxDetailPanel1;
            dockableControlPane1.Key = "lockboxdetail";
            dockableControlPane1.OriginalControlBounds = new System.Drawing.Rectangle(104, 40, 560, 256);
            dockableControlPane1.Settings.ShowCaption = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane1.Size = new System.Drawing.Size(624, 304);
            resources.ApplyResources(dockableControlPane1, "dockableControlPane1");
            dockAreaPane1.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane1});
            dockAreaPane1.Size = new System.Drawing.Size(624, 328);
            dockAreaPane1.UnfilledSize = new System.Drawing.Size(100, 100);
            this.baseDockManager.DockAreas.AddRange(new Infragistics.Win.UltraWinDock.DockAreaPane[] {
            dockAreaPane1});
            // 
            // lockboxDetailPanel1
            // 
            this.lockboxDetailPanel1.EpiGuid = "7a26152c-0bdb-4816-99b3-1a6e109f941f";
            this.lockboxDetailPanel1.Location = new System.Drawing.Point(0, 0);
            this.lockboxDetailPanel1.Name = "lockboxDetailPanel1";
            this.lockboxDetailPanel1.Size = new System.Drawing.Size(624, 328);
            this.lockboxDetailPanel1.TabDockManager = this.baseDockManager;
            this.lockboxDetailPanel1.TabIndex = 0;
            // 
            // windowDockingArea1
            // 
            this.windowDockingArea1.Controls.Add(this.dockableWindow2);
            this.windowDockingArea1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea1.Location = new System.Drawing.Point(0, 0);
            this.windowDockingArea1.Name = "windowDockingArea1";
            this.windowDockingArea1.Owner = this.baseDockManager;
            this.windowDockingArea1.Size = new System.Drawing.Size(624, 328);
            this.windowDockingArea1.TabIndex = 10022;
            // 
            // dockableWindow2
            // 
            this.dockableWindow2.Controls.Add(this.lockboxDetailPanel1);
            this.dockableWindow2.Location = new System.Drawing.Point(0, 0);
            this.dockableWindow2.Name = "dockableWindow2";
            this.dockableWindow2.Owner = this.baseDockManager;
            this.dockableWindow2.Size = new System.Drawing.Size(624, 328);
            this.dockableWindow2.TabIndex = 10023;
            // 
            // LockboxDockPanel
            // 
            this.Controls.Add(this.windowDockingArea1);
            this.Name = "LockBoxDockPanel";
            this.Controls.SetChildIndex(this.windowDockingArea1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.baseDockManager)).EndInit();
            this.windowDockingArea1.ResumeLayout(false);
            this.dockableWindow2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
