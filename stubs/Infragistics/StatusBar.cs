// Plain stand-in for the control library's status bar (Infragistics.Win.UltraWinStatusBar), built
// on System.Windows.Forms: a StatusStrip whose panels are ToolStripStatusLabels.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinStatusBar
{
    public enum PanelSizingMode { Default, Fixed, Adjustable, Automatic, Spring }
    public enum PanelStyle { Default, Text, Date, Time, AutoStatusText, Progress, ControlContainer }

    public class UltraStatusPanel
    {
        private string text;
        private PanelStyle style;
        private PanelSizingMode sizingMode;

        public string Key { get; set; }

        /// <summary>The label that shows this panel.</summary>
        public ToolStripStatusLabel Label { get; } = new ToolStripStatusLabel { TextAlign = System.Drawing.ContentAlignment.MiddleLeft };

        public string Text
        {
            get { return this.text; }
            set { this.text = value; this.UpdateLabel(); }
        }

        public PanelStyle Style
        {
            get { return this.style; }
            set { this.style = value; this.UpdateLabel(); }
        }

        public PanelSizingMode SizingMode
        {
            get { return this.sizingMode; }
            set { this.sizingMode = value; this.Label.Spring = value == PanelSizingMode.Spring; }
        }

        internal void UpdateLabel()
        {
            this.Label.Name = this.Key;
            // Date and Time panels show the date or time taken when the text or style was last set
            // or the panel was inserted, whereas the real status bar keeps these panels current as
            // the clock advances.
            this.Label.Text = this.style == PanelStyle.Date ? DateTime.Now.ToShortDateString()
                : this.style == PanelStyle.Time ? DateTime.Now.ToShortTimeString() : this.text;
        }
    }

    public class UltraStatusPanelsCollection : KeyedList<UltraStatusPanel>
    {
        private readonly UltraStatusBar owner;

        internal UltraStatusPanelsCollection(UltraStatusBar owner) : base(p => p.Key)
        {
            this.owner = owner;
        }

        public override void Insert(int index, UltraStatusPanel panel)
        {
            base.Insert(index, panel);
            panel.UpdateLabel();
            this.owner.Items.Insert(index, panel.Label);
        }
    }

    public class UltraStatusBar : StatusStrip, ISupportInitialize
    {
        public UltraStatusBar()
        {
            this.Panels = new UltraStatusPanelsCollection(this);
            this.Dock = DockStyle.Bottom;
        }

        public UltraStatusPanelsCollection Panels { get; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
