namespace RennoVia
{
    partial class MachineRegisterForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MachineRegisterForm));
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.textBoxComment = new System.Windows.Forms.TextBox();
            this.textBoxRegcode = new System.Windows.Forms.TextBox();
            this.buttonReRegister = new System.Windows.Forms.Button();
            this.labelRemainTryoutDays = new System.Windows.Forms.Label();
            this.textBoxRemainTryoutDays = new System.Windows.Forms.TextBox();
            this.labelDays = new System.Windows.Forms.Label();
            this.linkLabelGetRegcode = new System.Windows.Forms.LinkLabel();
            this.groupBoxRegcode = new System.Windows.Forms.GroupBox();
            this.textBoxMachineCode = new System.Windows.Forms.TextBox();
            this.labelMachineCode = new System.Windows.Forms.Label();
            this.buttonCopy = new System.Windows.Forms.Button();
            this.linkLabelRegHelp = new System.Windows.Forms.LinkLabel();
            this.groupBoxRegcode.SuspendLayout();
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
            // linkLabelGetRegcode
            // 
            resources.ApplyResources(this.linkLabelGetRegcode, "linkLabelGetRegcode");
            this.linkLabelGetRegcode.Name = "linkLabelGetRegcode";
            this.linkLabelGetRegcode.TabStop = true;
            this.linkLabelGetRegcode.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelOtherEditions_LinkClicked);
            // 
            // groupBoxRegcode
            // 
            resources.ApplyResources(this.groupBoxRegcode, "groupBoxRegcode");
            this.groupBoxRegcode.Controls.Add(this.textBoxRegcode);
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
            resources.ApplyResources(this.labelMachineCode, "labelMachineCode");
            this.labelMachineCode.Name = "labelMachineCode";
            // 
            // buttonCopy
            // 
            resources.ApplyResources(this.buttonCopy, "buttonCopy");
            this.buttonCopy.Name = "buttonCopy";
            this.buttonCopy.UseVisualStyleBackColor = true;
            this.buttonCopy.Click += new System.EventHandler(this.buttonCopy_Click);
            // 
            // linkLabelRegHelp
            // 
            resources.ApplyResources(this.linkLabelRegHelp, "linkLabelRegHelp");
            this.linkLabelRegHelp.Name = "linkLabelRegHelp";
            this.linkLabelRegHelp.TabStop = true;
            this.linkLabelRegHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelRegHelp_LinkClicked);
            // 
            // MachineRegisterForm
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.linkLabelRegHelp);
            this.Controls.Add(this.linkLabelGetRegcode);
            this.Controls.Add(this.labelMachineCode);
            this.Controls.Add(this.textBoxMachineCode);
            this.Controls.Add(this.groupBoxRegcode);
            this.Controls.Add(this.textBoxRemainTryoutDays);
            this.Controls.Add(this.labelDays);
            this.Controls.Add(this.labelRemainTryoutDays);
            this.Controls.Add(this.textBoxComment);
            this.Controls.Add(this.buttonReRegister);
            this.Controls.Add(this.buttonCopy);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MachineRegisterForm";
            this.ShowInTaskbar = false;
            this.Shown += new System.EventHandler(this.MachineRegisterForm_Shown);
            this.groupBoxRegcode.ResumeLayout(false);
            this.groupBoxRegcode.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.TextBox textBoxComment;
        private System.Windows.Forms.TextBox textBoxRegcode;
        private System.Windows.Forms.Button buttonReRegister;
        private System.Windows.Forms.Label labelRemainTryoutDays;
        private System.Windows.Forms.TextBox textBoxRemainTryoutDays;
        private System.Windows.Forms.Label labelDays;
        private System.Windows.Forms.GroupBox groupBoxRegcode;
        private System.Windows.Forms.TextBox textBoxMachineCode;
        private System.Windows.Forms.Label labelMachineCode;
        private System.Windows.Forms.Button buttonCopy;
        private System.Windows.Forms.LinkLabel linkLabelGetRegcode;
        private System.Windows.Forms.LinkLabel linkLabelRegHelp;
    }
}
