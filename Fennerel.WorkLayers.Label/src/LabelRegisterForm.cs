/*
 * Shows a dialog that registers a license code against a LabelRegister object given through the
 * Register property. When the form is first shown, it fills the caption, registration code,
 * remaining trial days and machine code from that object. It also switches the controls between a
 * registered state and an unregistered state. The re-register button puts the controls back into
 * the editable state. Pressing OK, or Enter through AcceptButton, closes the dialog with
 * DialogResult OK; the closing override then calls LicenseRegister and keeps the dialog open if
 * that fails.
 */
#region "命名空间"
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.ComponentModel;
using Fennerel.Visual;
#endregion

namespace Fennerel.WorkLayers.Label
{
    /// <summary>
    /// 注册窗口
    /// </summary>
    [System.Reflection.Obfuscation(Exclude=true,ApplyToMembers=false)]
    public class LabelRegisterForm : Form
    {
        #region "构造函数"
        /// <summary>
        /// 创建窗口实例
        /// </summary>
        public LabelRegisterForm()
        {
            // Creates and lays out every control and wires the Click and Shown handlers, so the
            // field values below stay unset until this call.
            InitializeComponent();
        }
        #endregion

        #region "变量"

        /// <summary>
        /// Container released in Dispose; it is disposed only when it is not null.
        /// </summary>
        System.ComponentModel.IContainer components;

        /// <summary>
        /// 确定按键
        /// </summary>
        System.Windows.Forms.Button buttonOK;

        /// <summary>
        /// 取消按键
        /// </summary>
        System.Windows.Forms.Button buttonCancel;

        /// <summary>
        /// 注释文本框
        /// </summary>
        System.Windows.Forms.TextBox textBoxComment;

        /// <summary>
        /// 注册码文本框
        /// </summary>
        System.Windows.Forms.TextBox textBoxRegcode;

        /// <summary>
        /// 重新注册按键
        /// </summary>
        System.Windows.Forms.Button buttonReRegister;

        /// <summary>
        /// Backing field for Register. If it is still null when the form is shown, the Shown
        /// handler returns early, and pressing OK then fails inside the inner catch of OnClosing.
        /// </summary>
        private LabelRegister _Register;

        /// <summary>
        /// 剩余试用天数标签
        /// </summary>
        System.Windows.Forms.Label labelRemainTryoutDays;

        /// <summary>
        /// 剩余试用天数文本框
        /// </summary>
        System.Windows.Forms.TextBox textBoxRemainTryoutDays;

        /// <summary>
        /// 提示标签
        /// </summary>
        System.Windows.Forms.Label labelDays;

        /// <summary>
        /// 注册码组
        /// </summary>
        System.Windows.Forms.GroupBox groupBoxRegcode;

        /// <summary>
        /// 机器码文本框
        /// </summary>
        System.Windows.Forms.TextBox textBoxMachineCode;

        /// <summary>
        /// 机器码组
        /// </summary>
        System.Windows.Forms.GroupBox labelMachineCode;

        /// <summary>
        /// 复制按钮
        /// </summary>
        System.Windows.Forms.Button buttonCopy;
        #endregion

        #region "属性"

        /// <summary>
        /// 取得或设置代理注册管理器
        /// </summary>
        public LabelRegister Register
        {
            get { return _Register; }
            set { _Register = value; }
        }
        #endregion

        #region "方法"
        #region "事件"

        /// <summary>
        /// 处理窗口关闭事件。
        /// </summary>
        /// <param name="e">事件参数</param>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // The outer catch only reports errors as a message; it never cancels the close.
            try
            {
                // Registration is tried only on the OK path. Cancel and the close box skip
                // straight to closing.
                if (DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    try
                    {
                        // The machine code box text is passed as shown, so it includes any
                        // PreRegNo prefix that the Shown handler put in front of it.
                        if (Register.LicenseRegister(textBoxMachineCode.Text, textBoxRegcode.Text))
                        {
                            System.Windows.Forms.MessageBox.Show(Fennerel.WorkLayers.Label.Properties.Resources.RegisterForm_RegisterSuccess);
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show(Fennerel.WorkLayers.Label.Properties.Resources.RegisterForm_RegisterFail);
                            // Setting Cancel keeps the dialog open, so the user can correct the
                            // code and press OK again.
                            e.Cancel = true;
                        }
                    }
                    catch
                    {
                        // Any exception from LicenseRegister, including a null Register, is
                        // treated the same as a rejected code.
                        System.Windows.Forms.MessageBox.Show(Fennerel.WorkLayers.Label.Properties.Resources.RegisterForm_RegisterFail);
                        e.Cancel = true;
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 处理重新注册按键单击事件。
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void buttonReRegister_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Clearing the box and enabling OK sets up the same state as an unregistered user,
                // so the next OK press runs LicenseRegister again.
                textBoxRegcode.Text = "";
                textBoxRegcode.ReadOnly = false;
                buttonOK.Enabled = true;
                buttonReRegister.Enabled = false;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 处理复制按键单击事件。
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void buttonCopy_Click(object sender, System.EventArgs e)
        {
            // TextBox.Copy copies only the current selection, so the whole text is selected first;
            // this still works while the box is read-only.
            textBoxMachineCode.SelectAll();
            textBoxMachineCode.Copy();
        }

        /// <summary>
        /// 处理窗口显示事件。
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void AgentRegisterForm_Shown(object sender, System.EventArgs e)
        {
            try
            {
                if (Register == null)
                {
                    // With no Register, the controls keep the defaults set by InitializeComponent.
                    return;
                }

                // An empty or null caption leaves the comment box with its resource text.
                if (!string.IsNullOrEmpty(Register.AgentRegCaption))
                {
                    textBoxComment.Text = Register.AgentRegCaption;
                }

                //已经注册
                if (Register.IsLicensed)
                {
                    // The stored code is shown after a resource prefix in a read-only box. Because
                    // OK is disabled here, it cannot be sent again unless the re-register button
                    // is used first.
                    textBoxRegcode.Text = Fennerel.WorkLayers.Label.Properties.Resources.RegisterForm_Regcode + Register.RegCode;
                    textBoxRegcode.ReadOnly = true;
                    buttonOK.Enabled = false;
                    buttonReRegister.Enabled = true;
                    labelRemainTryoutDays.Visible = false;
                    textBoxRemainTryoutDays.Visible = false;
                    labelDays.Visible = false;
                }

                //未注册
                else
                {
                    textBoxRegcode.Text = "";
                    textBoxRegcode.ReadOnly = false;
                    buttonOK.Enabled = true;
                    buttonReRegister.Enabled = false;
                    labelRemainTryoutDays.Visible = true;
                    textBoxRemainTryoutDays.Visible = true;
                    labelDays.Visible = true;
                }
                // Written in both states, even though it is hidden when the product is licensed.
                textBoxRemainTryoutDays.Text = Register.RemainTryoutDays.ToString();

                //设置机器码
                if (!string.IsNullOrEmpty(Register.PreRegNo))
                {
                    // For example, a PreRegNo of "AB" and a generated "123" give "AB123".
                    textBoxMachineCode.Text = Register.PreRegNo + Register.CreateRegNo();
                }
                else
                {
                    textBoxMachineCode.Text = Register.CreateRegNo();
                }

            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }
        #endregion

        #region "界面设计器生成"
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Called on every path so the base Form can release its own resources.
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化窗口设计器。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LabelRegisterForm));
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.textBoxComment = new System.Windows.Forms.TextBox();
            this.textBoxRegcode = new System.Windows.Forms.TextBox();
            this.buttonReRegister = new System.Windows.Forms.Button();
            this.labelRemainTryoutDays = new System.Windows.Forms.Label();
            this.textBoxRemainTryoutDays = new System.Windows.Forms.TextBox();
            this.labelDays = new System.Windows.Forms.Label();
            this.groupBoxRegcode = new System.Windows.Forms.GroupBox();
            this.textBoxMachineCode = new System.Windows.Forms.TextBox();
            this.labelMachineCode = new System.Windows.Forms.GroupBox();
            this.buttonCopy = new System.Windows.Forms.Button();
            this.groupBoxRegcode.SuspendLayout();
            this.labelMachineCode.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // textBoxComment
            // 
            resources.ApplyResources(this.textBoxComment, "textBoxComment");
            this.textBoxComment.Name = "textBoxComment";
            this.textBoxComment.ReadOnly = true;
            // 
            // textBoxRegcode
            // 
            resources.ApplyResources(this.textBoxRegcode, "textBoxRegcode");
            this.textBoxRegcode.Name = "textBoxRegcode";
            // 
            // buttonReRegister
            // 
            resources.ApplyResources(this.buttonReRegister, "buttonReRegister");
            this.buttonReRegister.Name = "buttonReRegister";
            this.buttonReRegister.UseVisualStyleBackColor = true;
            this.buttonReRegister.Click += new System.EventHandler(this.buttonReRegister_Click);
            // 
            // labelRemainTryoutDays
            // 
            resources.ApplyResources(this.labelRemainTryoutDays, "labelRemainTryoutDays");
            this.labelRemainTryoutDays.Name = "labelRemainTryoutDays";
            // 
            // textBoxRemainTryoutDays
            // 
            resources.ApplyResources(this.textBoxRemainTryoutDays, "textBoxRemainTryoutDays");
            this.textBoxRemainTryoutDays.Name = "textBoxRemainTryoutDays";
            this.textBoxRemainTryoutDays.ReadOnly = true;
            // 
            // labelDays
            // 
            resources.ApplyResources(this.labelDays, "labelDays");
            this.labelDays.Name = "labelDays";
            // 
            // groupBoxRegcode
            // 
            this.groupBoxRegcode.Controls.Add(this.textBoxRegcode);
            resources.ApplyResources(this.groupBoxRegcode, "groupBoxRegcode");
            this.groupBoxRegcode.Name = "groupBoxRegcode";
            this.groupBoxRegcode.TabStop = false;
            // 
            // textBoxMachineCode
            // 
            resources.ApplyResources(this.textBoxMachineCode, "textBoxMachineCode");
            this.textBoxMachineCode.Name = "textBoxMachineCode";
            this.textBoxMachineCode.ReadOnly = true;
            // 
            // labelMachineCode
            // 
            this.labelMachineCode.Controls.Add(this.textBoxMachineCode);
            this.labelMachineCode.Controls.Add(this.buttonCopy);
            resources.ApplyResources(this.labelMachineCode, "labelMachineCode");
            this.labelMachineCode.Name = "labelMachineCode";
            this.labelMachineCode.TabStop = false;
            // 
            // buttonCopy
            // 
            resources.ApplyResources(this.buttonCopy, "buttonCopy");
            this.buttonCopy.Name = "buttonCopy";
            this.buttonCopy.UseVisualStyleBackColor = true;
            this.buttonCopy.Click += new System.EventHandler(this.buttonCopy_Click);
            // 
            // LabelRegisterForm
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.labelMachineCode);
            this.Controls.Add(this.groupBoxRegcode);
            this.Controls.Add(this.textBoxRemainTryoutDays);
            this.Controls.Add(this.labelDays);
            this.Controls.Add(this.labelRemainTryoutDays);
            this.Controls.Add(this.textBoxComment);
            this.Controls.Add(this.buttonReRegister);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LabelRegisterForm";
            this.ShowInTaskbar = false;
            this.Shown += new System.EventHandler(this.AgentRegisterForm_Shown);
            this.groupBoxRegcode.ResumeLayout(false);
            this.groupBoxRegcode.PerformLayout();
            this.labelMachineCode.ResumeLayout(false);
            this.labelMachineCode.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion
    }
}
