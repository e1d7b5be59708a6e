/*
 * Shows a machine code, accepts a registration code and registers it through the LabelRegister
 * assigned to Register. When the form is shown, it fills its fields from Register and switches
 * between a licensed layout (read-only code, Re-register enabled) and an unlicensed one (editable
 * code, OK enabled, trial days visible). Closing with OK passes the machine code and the entered
 * code to LicenseRegister, and the form stays open if that fails. The link handlers open a
 * purchase or help page built from the machine code and the edition.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Fennerel.WorkLayers.Label;

namespace RennoVia
{
    [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = false)]
    public partial class MachineRegisterForm : Form
    {
        /// <summary>
        /// Backing field for Register. While it is null, Shown returns early and the fields keep
        /// their designer defaults.
        /// </summary>
        private LabelRegister _Register;

        public MachineRegisterForm()
        {
            this.InitializeComponent();
        }

        public LabelRegister Register
        {
            get { return this._Register; }
            set { this._Register = value; }
        }

        /// <summary>
        /// Runs on every close, but registration happens only for an OK result, which comes from
        /// buttonOK as the AcceptButton. Setting e.Cancel keeps the dialog open so the user can
        /// correct the code. Cancel and the close box pass straight through.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            try
            {
                if (this.DialogResult == DialogResult.OK)
                {
                    try
                    {
                        // The machine code is read from its text box, so it includes any PreRegNo
                        // prefix added in Shown.
                        if (this.Register.LicenseRegister(this.textBoxMachineCode.Text, this.textBoxRegcode.Text))
                        {
                            MessageBox.Show(RennoVia.Properties.Resources.RegisterForm_RegisterSuccess);
                        }
                        else
                        {
                            MessageBox.Show(RennoVia.Properties.Resources.RegisterForm_RegisterFail);
                            e.Cancel = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        // The exception message is appended to the failure text, and the form
                        // stays open just as it does for a false result.
                        MessageBox.Show(RennoVia.Properties.Resources.RegisterForm_RegisterFail + ex.Message);
                        e.Cancel = true;
                    }
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
        }

        /// <summary>
        /// Puts the dialog back into the code-entry state so a new code can be typed and confirmed
        /// with OK. The trial-day controls are left hidden.
        /// </summary>
        private void buttonReRegister_Click(object sender, EventArgs e)
        {
            try
            {
                this.textBoxRegcode.Text = "";
                this.textBoxRegcode.ReadOnly = false;
                this.buttonOK.Enabled = true;
                this.buttonReRegister.Enabled = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }

        private void buttonCopy_Click(object sender, EventArgs e)
        {
            // Selects all first because Copy only copies the selected text.
            this.textBoxMachineCode.SelectAll();
            this.textBoxMachineCode.Copy();
        }

        /// <summary>
        /// Fills the form once it is displayed. Any exception is shown in a message box, and the
        /// controls set before it keep their values.
        /// </summary>
        private void MachineRegisterForm_Shown(object sender, EventArgs e)
        {
            try
            {
                if (this.Register == null)
                {
                    return;
                }

                // If the caption is empty, textBoxComment keeps its designer text.
                if (!string.IsNullOrEmpty(this.Register.AgentRegCaption))
                {
                    this.textBoxComment.Text = this.Register.AgentRegCaption;
                }

                if (string.IsNullOrEmpty(this.Register.AgentRegHelpURL))
                {
                    this.linkLabelRegHelp.Visible = false;
                }

                // Licensed: the stored code is shown after a resource label and made read-only. OK
                // is disabled, so closing cannot re-register until Re-register is clicked.
                if (this.Register.IsLicensed)
                {
                    this.textBoxRegcode.Text = RennoVia.Properties.Resources.RegisterForm_Regcode + this.Register.RegCode;
                    this.textBoxRegcode.ReadOnly = true;
                    this.buttonOK.Enabled = false;
                    this.buttonReRegister.Enabled = true;
                    this.labelRemainTryoutDays.Visible = false;
                    this.textBoxRemainTryoutDays.Visible = false;
                    this.labelDays.Visible = false;
                }
                else
                {
                    this.textBoxRegcode.Text = "";
                    this.textBoxRegcode.ReadOnly = false;
                    this.buttonOK.Enabled = true;
                    this.buttonReRegister.Enabled = false;
                    this.labelRemainTryoutDays.Visible = true;
                    this.textBoxRemainTryoutDays.Visible = true;
                    this.labelDays.Visible = true;
                }
                // The remaining days are written in both branches, even when their controls are
                // hidden.
                this.textBoxRemainTryoutDays.Text = this.Register.RemainTryoutDays.ToString();

                // Example: if PreRegNo is "AB" and CreateRegNo() returns "1234", the machine code
                // becomes "AB1234".
                if (!string.IsNullOrEmpty(this.Register.PreRegNo))
                {
                    this.textBoxMachineCode.Text = this.Register.PreRegNo + this.Register.CreateRegNo();
                }
                else
                {
                    this.textBoxMachineCode.Text = this.Register.CreateRegNo();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Opens a purchase page that carries the machine code, chosen by Edition and by whether an
        /// agent URL is set.
        /// </summary>
        private void linkLabelOtherEditions_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                if (this.Register != null && !(string.IsNullOrEmpty(this.Register.AgentRegURL)))
                {
                    switch (this.Register.Edition)
                    {
                        case "Simple":
                            // For edition "Simple" and machine code M, this opens AgentRegURL
                            // followed by ?regno=M&edition=simple. The other cases differ only in
                            // the lowercase edition name.
                            System.Diagnostics.Process.Start(this.Register.AgentRegURL + "?regno=" + this.textBoxMachineCode.Text + "&edition=simple");
                            break;
                        case "Standard":
                            System.Diagnostics.Process.Start(this.Register.AgentRegURL + "?regno=" + this.textBoxMachineCode.Text + "&edition=standard");
                            break;
                        case "Professional":
                            System.Diagnostics.Process.Start(this.Register.AgentRegURL + "?regno=" + this.textBoxMachineCode.Text + "&edition=professional");
                            break;
                        case "Enterprise":
                            System.Diagnostics.Process.Start(this.Register.AgentRegURL + "?regno=" + this.textBoxMachineCode.Text + "&edition=enterprise");
                            break;
                        // Any other edition opens nothing, but the link is still marked visited
                        // below.
                        default:
                            break;
                    }
                }
                else
                {
                    // With no agent URL, only three editions have a fixed page. "Simple" and
                    // unknown editions open nothing.
                    switch (this.Register.Edition)
                    {
                        case "Standard":
                            System.Diagnostics.Process.Start("http://www.sharebank.com.cn/soft/softbuy.php?soid=40115&type=show&oraddcode=" + this.textBoxMachineCode.Text);
                            break;
                        case "Professional":
                            System.Diagnostics.Process.Start("http://www.sharebank.com.cn/soft/softbuy.php?soid=33438&type=show&oraddcode=" + this.textBoxMachineCode.Text);
                            break;
                        case "Enterprise":
                            System.Diagnostics.Process.Start("http://www.sharebank.com.cn/soft/softbuy.php?soid=35282&type=show&oraddcode=" + this.textBoxMachineCode.Text);
                            break;
                        case "Simple":
                        default:
                            break;
                    }
                }

                e.Link.Visited = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Opens the agent help URL when one is set, and otherwise the local help file in the
        /// application folder.
        /// </summary>
        private void linkLabelRegHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                try
                {
                    if (this.Register != null && !(string.IsNullOrEmpty(this.Register.AgentRegHelpURL)))
                    {
                        // The URL is requested before it is opened, so a request that throws sends
                        // control to the catch, which opens the local file instead.
                        System.Net.WebRequest webReq = System.Net.WebRequest.Create(this.Register.AgentRegHelpURL);
                        System.Net.WebResponse webRes = webReq.GetResponse();
                        System.Diagnostics.Process.Start(this.Register.AgentRegHelpURL);
                    }
                    else
                    {
                        // TrimEnd prevents a doubled backslash when StartupPath already ends with
                        // one.
                        System.Diagnostics.Process.Start(Application.StartupPath.TrimEnd(new char[] { '\\' }) + "\\labelreghelp.htm");
                    }
                }
                catch
                {
                    // If this fallback also throws, the outer catch shows the message and the link
                    // is not marked visited.
                    System.Diagnostics.Process.Start(Application.StartupPath.TrimEnd(new char[] { '\\' }) + "\\labelreghelp.htm");
                }

                e.Link.Visited = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
