using System;
using System.Drawing;
using System.Windows.Forms;
using Fennerel.Visual.Properties;

namespace Fennerel.Visual.Elements
{
    /// <summary>
    /// 编辑自动文本的规则字符串和基本字符串的对话框；确定时两者须通过 AutoText 的检查。
    /// </summary>
    public class AutoTextRuleForm : Form
    {
        private TextBox textRule = new TextBox();
        private TextBox textBase = new TextBox();

        public AutoTextRuleForm()
        {
            Label labelRule = new Label();
            Label labelBase = new Label();
            Label labelHelp = new Label();
            Button buttonOK = new Button();
            Button buttonCancel = new Button();
            labelRule.Text = Resources.AutoText_RuleString_DisplayName;
            labelRule.SetBounds(8, 11, 100, 20);
            this.textRule.SetBounds(112, 8, 256, 20);
            labelBase.Text = Resources.AutoText_BaseString_DisplayName;
            labelBase.SetBounds(8, 37, 100, 20);
            this.textBase.SetBounds(112, 34, 256, 20);
            labelHelp.Text = string.Join(Environment.NewLine, new string[]
            {
                Resources.AutoTextRuleForm_FixedDescription,
                Resources.AutoTextRuleForm_NumberDescription,
                Resources.AutoTextRuleForm_AlphabeDescription,
                Resources.AutoTextRuleForm_UpperCaseDescription,
                Resources.AutoTextRuleForm_LowerCaseDescription,
                Resources.AutoTextRuleForm_RomeDescription
            });
            labelHelp.SetBounds(8, 62, 360, 100);
            buttonOK.Text = "OK";
            buttonOK.SetBounds(212, 170, 75, 23);
            // OK has no DialogResult of its own, so the dialog stays open until buttonOK_Click
            // accepts both strings.
            buttonOK.Click += new EventHandler(this.buttonOK_Click);
            buttonCancel.Text = "Cancel";
            // Cancel closes the dialog directly and skips the checks.
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.SetBounds(293, 170, 75, 23);
            this.Controls.AddRange(new Control[] { labelRule, this.textRule, labelBase, this.textBase, labelHelp, buttonOK, buttonCancel });
            // Enter goes through the same checks as clicking OK; Esc cancels.
            this.AcceptButton = buttonOK;
            this.CancelButton = buttonCancel;
            // Fits the controls with an 8-pixel margin: the buttons end at x 293 + 75 = 368 and y
            // 170 + 23 = 193, against a client size of 376 × 201.
            this.ClientSize = new Size(376, 201);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ShowInTaskbar = false;
            this.Text = Resources.Category_SerialNumber;
        }

        public string RuleString
        {
            get { return this.textRule.Text; }
            set { this.textRule.Text = value; }
        }

        public string BaseString
        {
            get { return this.textBase.Text; }
            set { this.textBase.Text = value; }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // The rules are parsed into a scratch collection, then the base string is checked
            // against them, as AutoText does when both are set.
            System.Collections.ObjectModel.Collection<Rule> rules = new System.Collections.ObjectModel.Collection<Rule>();
            string message;
            if (!AutoText.CheckRuleString(this.RuleString, rules, out message))
            {
                // On a failed check the message is shown and the dialog stays open with the text
                // as typed.
                MessageBox.Show(this, message);
                return;
            }
            // The base string is checked only when the rule string yields at least one rule. With
            // no rules, any base string is accepted.
            if (rules.Count >= 1 && !AutoText.CheckBaseString(this.BaseString, null, rules, out message))
            {
                MessageBox.Show(this, message);
                return;
            }
            // Setting DialogResult closes the modal dialog with OK.
            this.DialogResult = DialogResult.OK;
        }
    }
}
