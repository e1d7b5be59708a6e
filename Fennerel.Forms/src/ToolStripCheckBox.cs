using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;

namespace Fennerel.Forms
{
    /// <summary>
    /// A CheckBox on a ToolStrip.
    /// </summary>
    [Obfuscation(Exclude = true, ApplyToMembers = false)]
    public class ToolStripCheckBox : ToolStripControlHost
    {
        public ToolStripCheckBox()
            : base(new StripCheckBox())
        {
        }

        public bool Checked
        {
            get { return ((CheckBox)this.Control).Checked; }
            set { ((CheckBox)this.Control).Checked = value; }
        }

        /// <summary>
        /// Mono paints behind a transparent button its parent's background and then its parent's
        /// OnPaint, and a ToolStrip's OnPaint loses that offset between items, so the strip's first
        /// item ("Design") showed through the box. There the strip's background alone is painted
        /// again behind the box before it draws itself, as .NET shows it.
        /// </summary>
        private class StripCheckBox : CheckBox
        {
            protected override void OnPaint(PaintEventArgs e)
            {
                if (System.Type.GetType("Mono.Runtime") != null && this.BackColor.A != 255 && this.Parent != null)
                {
                    GraphicsState state = e.Graphics.Save();
                    e.Graphics.TranslateTransform(-this.Left, -this.Top);
                    this.InvokePaintBackground(this.Parent, new PaintEventArgs(e.Graphics, this.Bounds));
                    e.Graphics.Restore(state);
                }
                base.OnPaint(e);
            }
        }
    }
}
