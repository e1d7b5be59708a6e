/*
 * Three-button chooser that reports its choice through DialogResult: Yes for template, No for
 * empty document, Cancel to abort.
 */
using System.Windows.Forms;
using System.Reflection;
using Fennerel.WorkLayers.Label;

namespace RennoVia
{
    [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = false)]
    public partial class SelectNewModeForm : Form
    {
        public SelectNewModeForm()
        {
            this.InitializeComponent();
        }
    }
}
