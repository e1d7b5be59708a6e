using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Fennerel.Forms.Views
{
    /// <summary>
    /// Asks for the name of a column to add to a data source's table.
    /// </summary>
    [Obfuscation(Exclude = true, ApplyToMembers = false)]
    public class AddColumnForm : Form
    {
        public AddColumnForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The name typed in.
        /// </summary>
        public string ColunmName
        {
            get { return this.textBoxName.Text; }
        }

        private TextBox textBoxName;
        private Button buttonOK;
        private Button buttonCancel;

        private void InitializeComponent()
        {
            this.textBoxName = new TextBox();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            this.textBoxName.Location = new Point(12, 12);
            this.textBoxName.Size = new Size(236, 21);
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(92, 44);
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.Text = "OK";
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(173, 44);
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.Text = "Cancel";
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(260, 79);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = Fennerel.Forms.Properties.Resources.DataSourcePanel_NewColumn;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
