namespace RennoVia
{
    partial class OptionsForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsForm));
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPagePrecision = new System.Windows.Forms.TabPage();
            this.labelLengthUnit = new System.Windows.Forms.GroupBox();
            this.radioButtonInch = new System.Windows.Forms.RadioButton();
            this.radioButtonMM = new System.Windows.Forms.RadioButton();
            this.buttonDefault = new System.Windows.Forms.Button();
            this.numericUpDownPrecisionOfAngle = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownPositionPrecision = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.labelUnit = new System.Windows.Forms.Label();
            this.labelPrecisionOfAngle = new System.Windows.Forms.Label();
            this.labelPositionPrecision = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.tabControl.SuspendLayout();
            this.tabPagePrecision.SuspendLayout();
            this.labelLengthUnit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPrecisionOfAngle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPositionPrecision)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPagePrecision);
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            // 
            // tabPagePrecision
            // 
            this.tabPagePrecision.Controls.Add(this.labelLengthUnit);
            this.tabPagePrecision.Controls.Add(this.buttonDefault);
            this.tabPagePrecision.Controls.Add(this.numericUpDownPrecisionOfAngle);
            this.tabPagePrecision.Controls.Add(this.numericUpDownPositionPrecision);
            this.tabPagePrecision.Controls.Add(this.label2);
            this.tabPagePrecision.Controls.Add(this.labelUnit);
            this.tabPagePrecision.Controls.Add(this.labelPrecisionOfAngle);
            this.tabPagePrecision.Controls.Add(this.labelPositionPrecision);
            resources.ApplyResources(this.tabPagePrecision, "tabPagePrecision");
            this.tabPagePrecision.Name = "tabPagePrecision";
            this.tabPagePrecision.UseVisualStyleBackColor = true;
            // 
            // labelLengthUnit
            // 
            resources.ApplyResources(this.labelLengthUnit, "labelLengthUnit");
            this.labelLengthUnit.Controls.Add(this.radioButtonInch);
            this.labelLengthUnit.Controls.Add(this.radioButtonMM);
            this.labelLengthUnit.Name = "labelLengthUnit";
            this.labelLengthUnit.TabStop = false;
            // 
            // radioButtonInch
            // 
            resources.ApplyResources(this.radioButtonInch, "radioButtonInch");
            this.radioButtonInch.Name = "radioButtonInch";
            this.radioButtonInch.UseVisualStyleBackColor = true;
            this.radioButtonInch.CheckedChanged += new System.EventHandler(this.radioButtonMM_CheckedChanged);
            // 
            // radioButtonMM
            // 
            resources.ApplyResources(this.radioButtonMM, "radioButtonMM");
            this.radioButtonMM.Checked = true;
            this.radioButtonMM.Name = "radioButtonMM";
            this.radioButtonMM.TabStop = true;
            this.radioButtonMM.UseVisualStyleBackColor = true;
            this.radioButtonMM.CheckedChanged += new System.EventHandler(this.radioButtonMM_CheckedChanged);
            // 
            // buttonDefault
            // 
            resources.ApplyResources(this.buttonDefault, "buttonDefault");
            this.buttonDefault.Name = "buttonDefault";
            this.buttonDefault.UseVisualStyleBackColor = true;
            this.buttonDefault.Click += new System.EventHandler(this.buttonDefault_Click);
            // 
            // numericUpDownPrecisionOfAngle
            // 
            this.numericUpDownPrecisionOfAngle.DecimalPlaces = 5;
            this.numericUpDownPrecisionOfAngle.Increment = new decimal(new int[] {
            28125,
            0,
            0,
            262144});
            resources.ApplyResources(this.numericUpDownPrecisionOfAngle, "numericUpDownPrecisionOfAngle");
            this.numericUpDownPrecisionOfAngle.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.numericUpDownPrecisionOfAngle.Minimum = new decimal(new int[] {
            28125,
            0,
            0,
            262144});
            this.numericUpDownPrecisionOfAngle.Name = "numericUpDownPrecisionOfAngle";
            this.numericUpDownPrecisionOfAngle.Value = new decimal(new int[] {
            5625,
            0,
            0,
            196608});
            // 
            // numericUpDownPositionPrecision
            // 
            this.numericUpDownPositionPrecision.DecimalPlaces = 2;
            this.numericUpDownPositionPrecision.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this.numericUpDownPositionPrecision, "numericUpDownPositionPrecision");
            this.numericUpDownPositionPrecision.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericUpDownPositionPrecision.Name = "numericUpDownPositionPrecision";
            this.numericUpDownPositionPrecision.Value = new decimal(new int[] {
            100,
            0,
            0,
            131072});
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // labelUnit
            // 
            resources.ApplyResources(this.labelUnit, "labelUnit");
            this.labelUnit.Name = "labelUnit";
            // 
            // labelPrecisionOfAngle
            // 
            resources.ApplyResources(this.labelPrecisionOfAngle, "labelPrecisionOfAngle");
            this.labelPrecisionOfAngle.Name = "labelPrecisionOfAngle";
            // 
            // labelPositionPrecision
            // 
            resources.ApplyResources(this.labelPositionPrecision, "labelPositionPrecision");
            this.labelPositionPrecision.Name = "labelPositionPrecision";
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // OptionsForm
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.tabControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsForm";
            this.ShowInTaskbar = false;
            this.Shown += new System.EventHandler(this.OptionsForm_Shown);
            this.tabControl.ResumeLayout(false);
            this.tabPagePrecision.ResumeLayout(false);
            this.tabPagePrecision.PerformLayout();
            this.labelLengthUnit.ResumeLayout(false);
            this.labelLengthUnit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPrecisionOfAngle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPositionPrecision)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPagePrecision;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.NumericUpDown numericUpDownPositionPrecision;
        private System.Windows.Forms.Label labelUnit;
        private System.Windows.Forms.Label labelPositionPrecision;
        private System.Windows.Forms.NumericUpDown numericUpDownPrecisionOfAngle;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labelPrecisionOfAngle;
        private System.Windows.Forms.Button buttonDefault;
        private System.Windows.Forms.GroupBox labelLengthUnit;
        private System.Windows.Forms.RadioButton radioButtonInch;
        private System.Windows.Forms.RadioButton radioButtonMM;
    }
}
