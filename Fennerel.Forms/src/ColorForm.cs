using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Fennerel.Forms
{
    /// <summary>
    /// The palette popup of ColorToolStripSplitButton: a ColorToolStrip of swatches. It hides
    /// itself when it loses the focus.
    /// </summary>
    [Obfuscation(Exclude = true, ApplyToMembers = false)]
    public class ColorForm : Form
    {
        /// <summary>
        /// Eight swatches a row, dark to light; the button's default Black is the first.
        /// </summary>
        private static readonly int[] Palette = new int[] {
            0x000000, 0x993300, 0x333300, 0x003300, 0x003366, 0x000080, 0x333399, 0x333333,
            0x800000, 0xFF6600, 0x808000, 0x008000, 0x008080, 0x0000FF, 0x666699, 0x808080,
            0xFF0000, 0xFF9900, 0x99CC00, 0x339966, 0x33CCCC, 0x3366FF, 0x800080, 0x969696,
            0xFF00FF, 0xFFCC00, 0xFFFF00, 0x00FF00, 0x00FFFF, 0x00CCFF, 0x993366, 0xC0C0C0,
            0xFF99CC, 0xFFCC99, 0xFFFF99, 0xCCFFCC, 0xCCFFFF, 0x99CCFF, 0xCC99FF, 0xFFFFFF };

        public ColorForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The checked swatch's colour. A colour no swatch has is ignored.
        /// </summary>
        public Color Color
        {
            get { return this.colorToolStrip.Color; }
            set { this.colorToolStrip.Color = value; }
        }

        /// <summary>
        /// Raised when a swatch is picked or the colour is set to one.
        /// </summary>
        public event EventHandler ColorChanged;

        protected virtual void OnColorChanged(EventArgs e)
        {
            if (this.ColorChanged != null)
            {
                this.ColorChanged(this, e);
            }
        }

        private void colorToolStrip_ColorChanged(object sender, EventArgs e)
        {
            this.OnColorChanged(e);
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            this.Hide();
        }

        private ColorToolStrip colorToolStrip;

        private void InitializeComponent()
        {
            this.colorToolStrip = new ColorToolStrip();
            this.SuspendLayout();
            this.colorToolStrip.Dock = DockStyle.Fill;
            this.colorToolStrip.GripStyle = ToolStripGripStyle.Hidden;
            this.colorToolStrip.LayoutStyle = ToolStripLayoutStyle.Flow;
            this.colorToolStrip.RenderMode = ToolStripRenderMode.System;
            foreach (int rgb in Palette)
            {
                ColorToolStripButton button = new ColorToolStripButton();
                button.DisplayStyle = ToolStripItemDisplayStyle.Image;
                button.Size = new Size(20, 20);
                button.Color = Color.FromArgb(255, Color.FromArgb(rgb));
                this.colorToolStrip.Items.Add(button);
            }
            this.colorToolStrip.ColorChanged += new EventHandler(colorToolStrip_ColorChanged);
            this.ClientSize = new Size(8 * 22 + 4, 5 * 22 + 4);
            this.Controls.Add(this.colorToolStrip);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
