/*
 * Shows text in a read-only, topmost tool window; callers fill it by setting Message.
 */
using System.Windows.Forms;

namespace RennoVia
{
    [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = false)]
    public partial class MessageForm : Form
    {
        public MessageForm()
        {
            InitializeComponent();
        }

        public string Message
        {
            get
            {
                return this.textBoxMessage.Text;
            }
            set
            {
                this.textBoxMessage.Text = value;
                // Puts the caret at position 0 with zero length, so no part of the new text stays
                // selected.
                textBoxMessage.Select(0, 0);
            }
        }
    }
}
