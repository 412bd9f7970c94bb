/*
 * Lays out a docking panel whose base dock manager holds one left-docked tab group with two tabs:
 * a group panel keyed "group" and a lockbox panel keyed "lockbox". The constructor builds the
 * layout, and Dispose frees the component container.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using Infragistics.Win.UltraWinGrid;
using Ice.Lib.Framework;
using Ice.Lib.Searches;
using Ice.Core;


namespace Erp.UI.App.LockboxGroupEntry {
    public class MainPanel : Ice.Lib.Framework.EpiDockManagerPanel {
        public Erp.UI.App.LockboxGroupEntry.GroupPanel groupPanel1;
        public Erp.UI.App.LockboxGroupEntry.LockboxDockPanel lockboxDockPanel1;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow3;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea1;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow1;
        private System.ComponentModel.IContainer components;
        public MainPanel() {
            InitializeComponent();
        }
        protected override void Dispose(bool disposing) {
            if (disposing && ( components != null )) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// SelectedTabIndex 1 opens the lockbox tab first. The group tab's window is parked at x
        /// -10000 until it is chosen.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane1 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedLeft, new System.Guid("c345b917-f42c-4435-8474-c084fcfb7824"));
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane1 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("784f4115-8542-47b9-b2ab-9edeb36be633"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("c345b917-f42c-4435-8474-c084fcfb7824"), -1);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainPanel));
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane2 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("e4852194-e417-4507-b80e-9089e6ada665"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("c345b917-f42c-4435-8474-c084fcfb7824"), -1);
            this.groupPanel1 = new Erp.UI.App.LockboxGroupEntry.GroupPanel();
            this.lockboxDockPanel1 = new Erp.UI.App.LockboxGroupEntry.LockboxDockPanel();
            this.dockableWindow3 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.windowDockingArea1 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.dockableWindow1 = new Infragistics.Win.UltraWinDock.DockableWindow();
            ((System.ComponentModel.ISupportInitialize)(this.baseDockManager)).BeginInit();
            this.dockableWindow3.SuspendLayout();
            this.windowDockingArea1.SuspendLayout();
            this.dockableWindow1.SuspendLayout();
            this.SuspendLayout();
            // 
            // baseDockManager
            // 
            this.baseDockManager.DefaultGroupSettings.TabLocation = Infragistics.Win.UltraWinDock.Location.Bottom;
            this.baseDockManager.DefaultGroupSettings.TabStyle = Infragistics.Win.UltraWinTabs.TabStyle.VisualStudio;
            this.baseDockManager.DefaultPaneSettings.ShowCaption = Infragistics.Win.DefaultableBoolean.False;
            dockAreaPane1.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.TabGroup;
            // 
            // dockableControlPane1
            // 
            dockableControlPane1.Control = this.groupPanel1;
            dockableControlPane1.Key = "group";
            dockableControlPane1.OriginalControlBounds = new System.Drawing.Rectangle(288, 144, 488, 192);
            dockableControlPane1.Size = new System.Drawing.Size(552, 293);
            resources.ApplyResources(dockableControlPane1, "dockableControlPane1");
            // 
            // dockableControlPane2
            // 
            dockableControlPane2.Control = this.lockboxDockPanel1;
            dockableControlPane2.Key = "lockbox";
            dockableControlPane2.OriginalControlBounds = new System.Drawing.Rectangle(72, 264, 624, 328);
            dockableControlPane2.Size = new System.Drawing.Size(552, 293);
            resources.ApplyResources(dockableControlPane2, "dockableControlPane2");
            dockAreaPane1.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane1,
            dockableControlPane2});
            dockAreaPane1.SelectedTabIndex = 1;
            dockAreaPane1.Size = new System.Drawing.Size(671, 449);
            dockAreaPane1.UnfilledSize = new System.Drawing.Size(671, 449);
            this.baseDockManager.DockAreas.AddRange(new Infragistics.Win.UltraWinDock.DockAreaPane[] {
            dockAreaPane1});
            // 
            // groupPanel1
            // 
            this.groupPanel1.EpiGuid = "81f63481-ed59-4b8d-ad5c-d83041a9d62f";
            this.groupPanel1.Location = new System.Drawing.Point(0, 2);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new System.Drawing.Size(671, 423);
            this.groupPanel1.TabDockManager = this.baseDockManager;
            this.groupPanel1.TabIndex = 1;
            // 
            // lockboxDockPanel1
            // 
            this.lockboxDockPanel1.AutoScroll = true;
            this.lockboxDockPanel1.EpiGuid = "12235be8-844f-48a4-b2a8-48bcf37da8d7";
            this.lockboxDockPanel1.EpiSelectedSheet = null;
            this.lockboxDockPanel1.Location = new System.Drawing.Point(0, 2);
            this.lockboxDockPanel1.Name = "lockboxDockPanel1";
            this.lockboxDockPanel1.Size = new System.Drawing.Size(671, 423);
            this.lockboxDockPanel1.TabDockManager = this.baseDockManager;
            this.lockboxDockPanel1.TabIndex = 2;
            // 
            // dockableWindow3
            // 
            this.dockableWindow3.Controls.Add(this.groupPanel1);
            this.dockableWindow3.Location = new System.Drawing.Point(-10000, 24);
            this.dockableWindow3.Name = "dockableWindow3";
            this.dockableWindow3.Owner = this.baseDockManager;
            this.dockableWindow3.Size = new System.Drawing.Size(671, 425);
            this.dockableWindow3.TabIndex = 10011;
            // 
            // windowDockingArea1
            // 
            this.windowDockingArea1.Controls.Add(this.dockableWindow3);
            this.windowDockingArea1.Controls.Add(this.dockableWindow1);
            this.windowDockingArea1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea1.Location = new System.Drawing.Point(0, 0);
            this.windowDockingArea1.Name = "windowDockingArea1";
            this.windowDockingArea1.Owner = this.baseDockManager;
            this.windowDockingArea1.Size = new System.Drawing.Size(671, 449);
            this.windowDockingArea1.TabIndex = 10010;
            // 
            // dockableWindow1
            // 
            this.dockableWindow1.Controls.Add(this.lockboxDockPanel1);
            this.dockableWindow1.Location = new System.Drawing.Point(0, 24);
            this.dockableWindow1.Name = "dockableWindow1";
            this.dockableWindow1.Owner = this.baseDockManager;
            this.dockableWindow1.Size = new System.Drawing.Size(671, 425);
            this.dockableWindow1.TabIndex = 10012;
            // 
            // MainPanel
            // 
            this.Controls.Add(this.windowDockingArea1);
            this.Name = "MainPanel";
            this.Size = new System.Drawing.Size(671, 449);
            this.Controls.SetChildIndex(this.windowDockingArea1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.baseDockManager)).EndInit();
            this.dockableWindow3.ResumeLayout(false);
            this.windowDockingArea1.ResumeLayout(false);
            this.dockableWindow1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
