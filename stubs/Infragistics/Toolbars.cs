// Plain stand-in for the control library's toolbars manager (Infragistics.Win.UltraWinToolbars),
// built on System.Windows.Forms: the toolbars are rendered as a MenuStrip and ToolStrips docked at
// the top of DockWithinContainer, and ToolClick carries the root tool (from Tools) of the key.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    public enum DropDownArrowStyle { Default, None, Standard, Segmented }
    public enum StateButtonMenuDisplayStyle { Default, DisplayCheckmark, DisplayToolImage }
    public enum DockedPosition { Left, Right, Top, Bottom, Floating }
    public delegate void ToolClickEventHandler(object sender, ToolClickEventArgs e);

    public class ToolClickEventArgs : EventArgs
    {
        public ToolClickEventArgs(ToolBase tool)
        {
            this.Tool = tool;
        }

        public ToolBase Tool { get; }
    }

    /// <summary>The appearance of one image size; setting it (or its Image) notifies the shared props.</summary>
    public class AppearanceHolder
    {
        private readonly SharedProps owner;
        private Appearance appearance;

        internal AppearanceHolder(SharedProps owner)
        {
            this.owner = owner;
            this.Appearance = new Appearance();
        }

        public Appearance Appearance
        {
            get { return this.appearance; }
            set
            {
                this.appearance = value ?? new Appearance();
                this.appearance.Changed += this.owner.OnChanged;
                this.owner.OnChanged(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>The properties all instances of a key share; a change re-renders that key's items.</summary>
    public class SharedProps
    {
        private string caption;
        private bool enabled = true;
        private bool visible = true;

        public SharedProps()
        {
            this.AppearancesLarge = new AppearanceHolder(this);
            this.AppearancesSmall = new AppearanceHolder(this);
        }

        internal event EventHandler Changed;

        public string Caption
        {
            get { return this.caption; }
            set { this.caption = value; this.OnChanged(this, EventArgs.Empty); }
        }

        public bool Enabled
        {
            get { return this.enabled; }
            set { this.enabled = value; this.OnChanged(this, EventArgs.Empty); }
        }

        public bool Visible
        {
            get { return this.visible; }
            set { this.visible = value; this.OnChanged(this, EventArgs.Empty); }
        }

        public Shortcut Shortcut { get; set; }
        public AppearanceHolder AppearancesLarge { get; }
        public AppearanceHolder AppearancesSmall { get; }
        internal void OnChanged(object sender, EventArgs e) => this.Changed?.Invoke(this, EventArgs.Empty);
    }

    public class InstanceProps
    {
        public bool IsFirstInGroup { get; set; }
    }

    public abstract class ToolBase
    {
        protected ToolBase(string key)
        {
            this.Key = key;
        }

        public string Key { get; }

        /// <summary>This instance's shared props; the manager renders every instance from the root tool's.</summary>
        public SharedProps SharedProps { get; } = new SharedProps();
        public SharedProps SharedPropsInternal => this.SharedProps;
        public InstanceProps InstanceProps { get; } = new InstanceProps();
        public string ForceApplyResources { get; set; }

        /// <summary>The manager whose root Tools hold this tool, if any.</summary>
        public UltraToolbarsManager ToolbarsManager { get; internal set; }
    }

    public class ButtonTool : ToolBase
    {
        public ButtonTool(string key) : base(key)
        {
        }
    }

    public class StateButtonTool : ButtonTool
    {
        /// <summary>
        /// The option-set key is dropped, so state buttons here keep no checked state and no
        /// grouping, whereas the real StateButtonTool joins the option set of that key, which makes
        /// the buttons in it mutually exclusive.
        /// </summary>
        public StateButtonTool(string key, string optionSetKey) : base(key)
        {
        }

        /// <summary>
        /// Stored only and never read when rendering, unlike the real tool, where it chooses
        /// between a checkmark and the tool's image in menus.
        /// </summary>
        public StateButtonMenuDisplayStyle MenuDisplayStyle { get; set; }
    }

    public class PopupMenuTool : ToolBase
    {
        public PopupMenuTool(string key) : base(key)
        {
        }

        public ToolsCollection Tools { get; } = new ToolsCollection();
        public DropDownArrowStyle DropDownArrowStyle { get; set; }
    }

    public class ControlContainerTool : ToolBase
    {
        private Control control;

        public ControlContainerTool(string key) : base(key)
        {
        }

        public string ControlName { get; set; }

        /// <summary>The control set, else the one named ControlName within DockWithinContainer.</summary>
        public Control Control
        {
            get
            {
                return this.control ?? (this.control = string.IsNullOrEmpty(this.ControlName) ? null
                    : this.ToolbarsManager?.DockWithinContainer?.Controls.Find(this.ControlName, true).FirstOrDefault());
            }
            set { this.control = value; }
        }
    }

    public class ToolsCollection : KeyedList<ToolBase>
    {
        public ToolsCollection() : base(t => t.Key)
        {
        }
    }

    /// <summary>The manager's root tools, one per key.</summary>
    public class RootToolsCollection : ToolsCollection
    {
        private readonly UltraToolbarsManager manager;

        internal RootToolsCollection(UltraToolbarsManager manager)
        {
            this.manager = manager;
        }

        public override void Insert(int index, ToolBase tool)
        {
            if (this.Exists(tool.Key))
            {
                throw new ArgumentException("A tool with key '" + tool.Key + "' already exists.");
            }
            base.Insert(index, tool);
            tool.ToolbarsManager = this.manager;
            tool.SharedProps.Changed += (sender, e) => this.manager.RefreshItems(tool.Key);
        }
    }

    public class UltraToolbar
    {
        public UltraToolbar(string key)
        {
            this.Key = key;
        }

        public string Key { get; }
        public string Text { get; set; }
        public int DockedColumn { get; set; }
        public int DockedRow { get; set; }
        public Size FloatingSize { get; set; }
        public ToolsCollection NonInheritedTools { get; } = new ToolsCollection();
        public ToolsCollection Tools => this.NonInheritedTools;
    }

    public class UltraToolbarsCollection : KeyedList<UltraToolbar>
    {
        internal UltraToolbarsCollection() : base(t => t.Key)
        {
        }
    }

    /// <summary>Designer placeholder for a docking edge; hidden once the manager renders.</summary>
    public class UltraToolbarsDockArea : Control
    {
        public DockedPosition DockedPosition { get; set; }
        public UltraToolbarsManager ToolbarsManager { get; set; }
    }

    public class UltraToolbarsManager : Component, ISupportInitialize
    {
        private readonly List<ToolStrip> strips = new List<ToolStrip>();
        private readonly List<ToolStripItem> rendered = new List<ToolStripItem>();
        private bool initializing;

        public UltraToolbarsManager()
        {
            this.Tools = new RootToolsCollection(this);
        }

        public UltraToolbarsManager(IContainer container) : this()
        {
            container?.Add(this);
        }

        public event ToolClickEventHandler ToolClick;
        public Control DockWithinContainer { get; set; }
        public Type DockWithinContainerBaseType { get; set; }
        public int DesignerFlags { get; set; }
        public int ShowFullMenusDelay { get; set; }
        public RootToolsCollection Tools { get; }
        public UltraToolbarsCollection Toolbars { get; } = new UltraToolbarsCollection();
        public void BeginInit() => this.initializing = true;

        public void EndInit()
        {
            this.initializing = false;
            this.RebuildToolbars();
        }

        /// <summary>Raises ToolClick for the root tool of key if it is enabled and visible.</summary>
        public void PerformToolClick(string key)
        {
            ToolBase root = this.Tools[key];
            if (root.SharedProps.Enabled && root.SharedProps.Visible)
            {
                this.OnToolClick(new ToolClickEventArgs(root));
            }
        }

        /// <summary>The strip items rendered for a tool key (empty if none).</summary>
        public ToolStripItem[] GetRenderedItems(string key) => this.rendered.Where(i => i.Name == key).ToArray();

        /// <summary>Renders every toolbar again (after tools were added at run time).</summary>
        public void RebuildToolbars()
        {
            Control container = this.DockWithinContainer;
            if (this.initializing || container == null)
            {
                return;
            }
            container.SuspendLayout();
            foreach (ToolStrip strip in this.strips)
            {
                // Clearing rather than disposing keeps hosted controls (the navigation combo) alive.
                strip.Items.Clear();
                container.Controls.Remove(strip);
            }
            this.strips.Clear();
            this.rendered.Clear();
            foreach (UltraToolbarsDockArea area in container.Controls.OfType<UltraToolbarsDockArea>().Where(a => a.ToolbarsManager == this))
            {
                area.Visible = false;
            }
            // A strip added later docks further out: add the last row first and the menu last.
            foreach (UltraToolbar toolbar in this.Toolbars.OrderByDescending(t => t.DockedRow).ThenByDescending(t => t.DockedColumn))
            {
                bool isMenu = toolbar.Tools.Count > 0 && toolbar.Tools.All(t => t is PopupMenuTool);
                ToolStrip strip = isMenu ? new MenuStrip() : new ToolStrip();
                strip.Name = toolbar.Key;
                strip.Text = toolbar.Text;
                // Each toolbar is docked at the top of the container and the dock areas are
                // hidden, whereas the real manager places toolbars in its dock areas at any edge
                // or floating.
                strip.Dock = DockStyle.Top;
                strip.GripStyle = ToolStripGripStyle.Hidden;
                this.AddItems(strip.Items, toolbar.Tools, isMenu);
                this.strips.Add(strip);
                container.Controls.Add(strip);
            }
            container.ResumeLayout(true);
        }

        protected virtual void OnToolClick(ToolClickEventArgs e) => this.ToolClick?.Invoke(this, e);

        internal void RefreshItems(string key)
        {
            foreach (ToolStripItem item in this.GetRenderedItems(key))
            {
                this.ApplyProps(item, this.Tools[key]);
            }
        }

        private void AddItems(ToolStripItemCollection items, ToolsCollection tools, bool inMenu)
        {
            foreach (ToolBase instance in tools)
            {
                // Items take the root tool's shared props, and only root tools notify the manager
                // of changes, so a toolbar instance's own SharedProps has no effect here; in the
                // real library, instances share one SharedProps object with the root.
                ToolStripItem item = this.CreateItem(this.Tools.Find(instance.Key) ?? instance, inMenu);
                if (item != null)
                {
                    if (instance.InstanceProps.IsFirstInGroup && items.Count > 0)
                    {
                        items.Add(new ToolStripSeparator());
                    }
                    items.Add(item);
                }
            }
        }

        private ToolStripItem CreateItem(ToolBase root, bool inMenu)
        {
            string key = root.Key;
            ToolStripItem item;
            PopupMenuTool popup = root as PopupMenuTool;
            ControlContainerTool container = root as ControlContainerTool;
            if (popup != null)
            {
                ToolStripDropDownItem dropDown = inMenu ? new ToolStripMenuItem() : popup.DropDownArrowStyle == DropDownArrowStyle.Segmented
                    ? new ToolStripSplitButton() : (ToolStripDropDownItem)new ToolStripDropDownButton();
                if (dropDown is ToolStripSplitButton)
                {
                    ((ToolStripSplitButton)dropDown).ButtonClick += (sender, e) => this.RaiseClick(key);
                }
                this.AddItems(dropDown.DropDownItems, popup.Tools, true);
                item = dropDown;
            }
            else if (container != null)
            {
                if (inMenu || container.Control == null)
                {
                    return null;
                }
                item = new ControlHost(container.Control, container.Control.Size);
            }
            else
            {
                item = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
                item.Click += (sender, e) => this.RaiseClick(key);
                ToolStripMenuItem menuItem = item as ToolStripMenuItem;
                // Shortcuts are applied only to menu items, so a tool placed only as a toolbar
                // button gets no shortcut key here, whereas the real manager handles a tool's
                // shortcut wherever the tool is placed.
                if (menuItem != null && ToolStripManager.IsValidShortcut((Keys)root.SharedProps.Shortcut))
                {
                    menuItem.ShortcutKeys = (Keys)root.SharedProps.Shortcut;
                }
            }
            item.Name = key;
            this.ApplyProps(item, root);
            this.rendered.Add(item);
            return item;
        }

        private void ApplyProps(ToolStripItem item, ToolBase root)
        {
            SharedProps props = root.SharedProps;
            item.Available = props.Visible;
            item.Enabled = props.Enabled;
            if (!(item is ToolStripControlHost))
            {
                item.Text = props.Caption;
                item.ToolTipText = (props.Caption ?? root.Key).Replace("&", string.Empty);
                // Only the small appearance's image is used, and a value that is not an Image,
                // such as an image-list index, leaves the item's image as it was, whereas the real
                // library also draws large images and can take an index into an image list.
                item.Image = props.AppearancesSmall.Appearance.Image as Image ?? item.Image;
            }
        }

        private void RaiseClick(string key)
        {
            ToolBase root = this.Tools.Find(key);
            if (root != null && root.SharedProps.Enabled)
            {
                this.OnToolClick(new ToolClickEventArgs(root));
            }
        }

        /// <summary>Hosts a tool's control at its own size (Mono's host shrinks it to the first, empty slot).</summary>
        private sealed class ControlHost : ToolStripControlHost
        {
            private readonly Size size;

            public ControlHost(Control control, Size size) : base(control)
            {
                this.size = size;
                this.AutoSize = false;
                this.Size = size;
                control.Visible = true;
            }

            protected override void OnBoundsChanged()
            {
                base.OnBoundsChanged();
                this.Control.Bounds = new Rectangle(this.Bounds.Location, this.size);
            }
        }
    }
}
