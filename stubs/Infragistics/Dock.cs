// Plain stand-in for the control library's dock manager (Infragistics.Win.UltraWinDock), built on
// System.Windows.Forms: on EndInit each dock area becomes a TabControl (tab group) or a Panel in
// HostControl, and the designer's docking-window placeholders are taken out of the layout.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinDock
{
    /// <summary>
    /// Areas are built once, on the first EndInit that finds HostControl set, in the order of
    /// DockAreas; areas or panes added after that never reach the screen. Unlike the library, there
    /// are no floating windows, sliding panes, caption bars or close buttons: a Floating area docks
    /// left like any other (or fills when it is last), a SlidingGroup becomes a plain Panel, and
    /// ShowCaption, ShowCloseButton, TabLocation, TabStyle and LayoutStyle are only stored.
    /// </summary>
    public enum DockedLocation { DockedLeft, DockedRight, DockedTop, DockedBottom, Floating }
    public enum ChildPaneStyle { HorizontalSplit, VerticalSplit, TabGroup, SlidingGroup }
    public enum Location { Top, Bottom, Left, Right }
    public enum DockAreaLayoutStyle { Default, FillContainer, LightweightChildControl }

    public class GroupSettings
    {
        public Location TabLocation { get; set; }
        public TabStyle TabStyle { get; set; }
    }

    public class PaneSettings
    {
        public DefaultableBoolean ShowCaption { get; set; }
    }

    public abstract class DockablePaneBase
    {
        public string Key { get; set; }
        public virtual string Text { get; set; }
        public Size Size { get; set; }
        public PaneSettings Settings { get; } = new PaneSettings();

        /// <summary>The dock area whose Panes hold this pane.</summary>
        public DockAreaPane DockAreaPane { get; internal set; }
    }

    public class DockableControlPane : DockablePaneBase
    {
        private string text;

        /// <summary>
        /// The ids and indexes are ignored, unlike the library, which uses them to tie a pane to
        /// its docked and floating parents. Here a pane belongs to whichever area's Panes it is
        /// inserted into.
        /// </summary>
        public DockableControlPane(Guid id, Guid floatingParentId, int floatingIndex, Guid dockedParentId, int dockedIndex)
        {
        }

        public Control Control { get; set; }
        public Rectangle OriginalControlBounds { get; set; }

        /// <summary>The tab page showing this pane, when its area is a rendered tab group.</summary>
        public TabPage TabPage { get; internal set; }

        public override string Text
        {
            get { return this.text; }
            set
            {
                this.text = value;
                if (this.TabPage != null)
                {
                    this.TabPage.Text = this.Caption;
                }
            }
        }

        public bool IsActive => this.DockAreaPane?.Manager != null && this.DockAreaPane.Manager.ActivePane == this;
        internal string Caption => string.IsNullOrEmpty(this.text) ? this.Key : this.text;

        /// <summary>Shows the pane: selects its tab in its tab group.</summary>
        public void Activate()
        {
            if (this.DockAreaPane != null)
            {
                this.DockAreaPane.SelectedTabIndex = this.DockAreaPane.Panes.IndexOf(this);
            }
        }
    }

    public class DockablePanesCollection : KeyedList<DockablePaneBase>
    {
        private readonly DockAreaPane owner;

        internal DockablePanesCollection(DockAreaPane owner) : base(p => p.Key)
        {
            this.owner = owner;
        }

        public override void Insert(int index, DockablePaneBase pane)
        {
            pane.DockAreaPane = this.owner;
            base.Insert(index, pane);
        }
    }

    public class DockAreaPane
    {
        private int selectedTabIndex;

        public DockAreaPane(DockedLocation location, Guid id)
        {
            this.DockedLocation = location;
            this.Id = id;
            this.Panes = new DockablePanesCollection(this);
        }

        public Guid Id { get; }
        public DockedLocation DockedLocation { get; set; }
        public ChildPaneStyle ChildPaneStyle { get; set; }
        public DockablePanesCollection Panes { get; }
        /// <summary>The selected tab; once rendered as a TabControl, its selected index.</summary>
        public int SelectedTabIndex
        {
            get { return (this.RenderedControl as TabControl)?.SelectedIndex ?? this.selectedTabIndex; }
            set
            {
                this.selectedTabIndex = value;
                TabControl tabs = this.RenderedControl as TabControl;
                if (tabs != null && value >= 0 && value < tabs.TabCount)
                {
                    tabs.SelectedIndex = value;
                }
            }
        }
        public Size Size { get; set; }
        public Size UnfilledSize { get; set; }
        public Guid DockedBefore { get; set; }
        public UltraDockManager Manager { get; internal set; }

        /// <summary>The control this area was rendered as: a TabControl for a tab group, else a Panel.</summary>
        public Control RenderedControl { get; internal set; }
    }

    public class DockAreasCollection : KeyedList<DockAreaPane>
    {
        private readonly UltraDockManager owner;

        internal DockAreasCollection(UltraDockManager owner) : base(a => a.Id.ToString())
        {
            this.owner = owner;
        }

        public override void Insert(int index, DockAreaPane area)
        {
            area.Manager = this.owner;
            base.Insert(index, area);
        }
    }

    /// <summary>All control panes of a manager by key (a snapshot).</summary>
    public class DockableControlPanesCollection : KeyedList<DockableControlPane>
    {
        internal DockableControlPanesCollection(IEnumerable<DockableControlPane> panes) : base(p => p.Key)
        {
            this.Reset(panes);
        }
    }

    internal interface IDockPlaceholder
    {
        UltraDockManager Owner { get; }
    }

    public class DockableWindow : Panel, IDockPlaceholder
    {
        public UltraDockManager Owner { get; set; }
    }

    public class WindowDockingArea : Panel, IDockPlaceholder
    {
        public UltraDockManager Owner { get; set; }
    }

    public class UnpinnedTabArea : Control, IDockPlaceholder
    {
        public UltraDockManager Owner { get; set; }
    }

    public class AutoHideControl : Control, IDockPlaceholder
    {
        public UltraDockManager Owner { get; set; }
    }

    public class UltraDockManager : Component, ISupportInitialize
    {
        private bool built;

        public UltraDockManager()
        {
            this.DockAreas = new DockAreasCollection(this);
        }

        public UltraDockManager(IContainer container) : this()
        {
            container?.Add(this);
        }

        public Control HostControl { get; set; }
        public DockAreasCollection DockAreas { get; }
        public DockableControlPanesCollection ControlPanes => new DockableControlPanesCollection(this.DockAreas.SelectMany(a => a.Panes.OfType<DockableControlPane>()));
        public GroupSettings DefaultGroupSettings { get; } = new GroupSettings();
        public PaneSettings DefaultPaneSettings { get; } = new PaneSettings();
        public DockAreaLayoutStyle LayoutStyle { get; set; }
        public bool ShowCloseButton { get; set; } = true;

        /// <summary>The selected pane of the first tab group, else the only pane, else null.</summary>
        public DockableControlPane ActivePane
        {
            // This comes from tab selection alone, not from which pane has focus as in the
            // library. For example, two areas that each hold one pane and no tab group give a
            // count of 2, so the result is null.
            get
            {
                DockAreaPane group = this.DockAreas.FirstOrDefault(a => a.ChildPaneStyle == ChildPaneStyle.TabGroup && a.Panes.Count > 0);
                if (group == null)
                {
                    DockableControlPanesCollection panes = this.ControlPanes;
                    return panes.Count == 1 ? panes[0] : null;
                }
                return group.Panes[Math.Max(0, Math.Min(group.SelectedTabIndex, group.Panes.Count - 1))] as DockableControlPane;
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            Control host = this.HostControl;
            if (host == null || this.built)
            {
                return;
            }
            this.built = true;
            host.SuspendLayout();
            foreach (Control placeholder in host.Controls.OfType<IDockPlaceholder>().Where(p => p.Owner == null || p.Owner == this).Cast<Control>().ToList())
            {
                host.Controls.Remove(placeholder);
            }
            for (int i = 0; i < this.DockAreas.Count; i++)
            {
                DockAreaPane area = this.DockAreas[i];
                int selected = area.SelectedTabIndex;
                TabControl tabs = area.ChildPaneStyle == ChildPaneStyle.TabGroup ? new TabControl() : null;
                Control rendered = (Control)tabs ?? new Panel();
                foreach (DockableControlPane pane in area.Panes.OfType<DockableControlPane>())
                {
                    Control parent = rendered;
                    if (tabs != null)
                    {
                        tabs.TabPages.Add(pane.TabPage = new TabPage(pane.Caption ?? string.Empty) { Name = pane.Key ?? string.Empty });
                        parent = pane.TabPage;
                    }
                    if (pane.Control != null)
                    {
                        pane.Control.Parent?.Controls.Remove(pane.Control);
                        pane.Control.Dock = DockStyle.Fill;
                        pane.Control.Visible = true;
                        parent.Controls.Add(pane.Control);
                    }
                }
                // The last area fills; the others dock to their side with their size.
                rendered.Size = area.Size;
                // Unlike the library, whose docked areas leave the rest of the host to its other
                // controls, the last area here fills whatever space the other areas leave.
                rendered.Dock = i == this.DockAreas.Count - 1 ? DockStyle.Fill
                    : area.DockedLocation == DockedLocation.DockedRight ? DockStyle.Right
                    : area.DockedLocation == DockedLocation.DockedTop ? DockStyle.Top
                    : area.DockedLocation == DockedLocation.DockedBottom ? DockStyle.Bottom : DockStyle.Left;
                area.RenderedControl = rendered;
                area.SelectedTabIndex = selected;
                host.Controls.Add(rendered);
                // Lower child indexes dock last, so the filling area goes to index 0.
                host.Controls.SetChildIndex(rendered, 0);
            }
            host.ResumeLayout(true);
        }
    }
}
