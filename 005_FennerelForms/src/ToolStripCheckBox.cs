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
            : base(new CheckBox())
        {
        }

        public bool Checked
        {
            get { return ((CheckBox)this.Control).Checked; }
            set { ((CheckBox)this.Control).Checked = value; }
        }
    }
}
