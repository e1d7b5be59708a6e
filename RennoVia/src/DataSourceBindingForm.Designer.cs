namespace RennoVia
{
    partial class DataSourceBindingForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox comboBoxColumnName;
        private System.Windows.Forms.GroupBox labelColumnName;
        private System.Windows.Forms.ComboBox comboBoxDataSourceName;
        private System.Windows.Forms.GroupBox labelDataSourceName;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.CheckBox checkBoxBindingName;
        private System.Windows.Forms.CheckBox checkBoxDataSourceName;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radioButtonAllElements;
        private System.Windows.Forms.RadioButton radioButtonSelectedElement;
        private System.Windows.Forms.RadioButton radioButtonBinding;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataSourceBindingForm));
            this.comboBoxColumnName = new System.Windows.Forms.ComboBox();
            this.labelColumnName = new System.Windows.Forms.GroupBox();
            this.checkBoxBindingName = new System.Windows.Forms.CheckBox();
            this.comboBoxDataSourceName = new System.Windows.Forms.ComboBox();
            this.labelDataSourceName = new System.Windows.Forms.GroupBox();
            this.checkBoxDataSourceName = new System.Windows.Forms.CheckBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButtonAllElements = new System.Windows.Forms.RadioButton();
            this.radioButtonSelectedElement = new System.Windows.Forms.RadioButton();
            this.radioButtonBinding = new System.Windows.Forms.RadioButton();
            this.labelColumnName.SuspendLayout();
            this.labelDataSourceName.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBoxColumnName
            // 
            this.comboBoxColumnName.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxColumnName, "comboBoxColumnName");
            this.comboBoxColumnName.Name = "comboBoxColumnName";
            // 
            // labelColumnName
            // 
            resources.ApplyResources(this.labelColumnName, "labelColumnName");
            this.labelColumnName.Controls.Add(this.checkBoxBindingName);
            this.labelColumnName.Controls.Add(this.comboBoxColumnName);
            this.labelColumnName.Name = "labelColumnName";
            this.labelColumnName.TabStop = false;
            // 
            // checkBoxBindingName
            // 
            resources.ApplyResources(this.checkBoxBindingName, "checkBoxBindingName");
            this.checkBoxBindingName.Checked = global::RennoVia.Properties.Settings.Default.checkBoxBindingName_Checked;
            this.checkBoxBindingName.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::RennoVia.Properties.Settings.Default, "checkBoxBindingName_Checked", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkBoxBindingName.Name = "checkBoxBindingName";
            this.checkBoxBindingName.UseVisualStyleBackColor = true;
            this.checkBoxBindingName.CheckedChanged += new System.EventHandler(this.checkBoxBindingName_CheckedChanged);
            // 
            // comboBoxDataSourceName
            // 
            this.comboBoxDataSourceName.DropDownWidth = 500;
            this.comboBoxDataSourceName.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxDataSourceName, "comboBoxDataSourceName");
            this.comboBoxDataSourceName.Name = "comboBoxDataSourceName";
            this.comboBoxDataSourceName.SelectedIndexChanged += new System.EventHandler(this.comboBoxDataSourceName_SelectedIndexChanged);
            // 
            // labelDataSourceName
            // 
            resources.ApplyResources(this.labelDataSourceName, "labelDataSourceName");
            this.labelDataSourceName.Controls.Add(this.checkBoxDataSourceName);
            this.labelDataSourceName.Controls.Add(this.comboBoxDataSourceName);
            this.labelDataSourceName.Name = "labelDataSourceName";
            this.labelDataSourceName.TabStop = false;
            // 
            // checkBoxDataSourceName
            // 
            resources.ApplyResources(this.checkBoxDataSourceName, "checkBoxDataSourceName");
            this.checkBoxDataSourceName.Checked = global::RennoVia.Properties.Settings.Default.checkBoxDataSourceName_Checked;
            this.checkBoxDataSourceName.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxDataSourceName.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::RennoVia.Properties.Settings.Default, "checkBoxDataSourceName_Checked", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkBoxDataSourceName.Name = "checkBoxDataSourceName";
            this.checkBoxDataSourceName.UseVisualStyleBackColor = true;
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
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.radioButtonAllElements);
            this.groupBox1.Controls.Add(this.radioButtonSelectedElement);
            this.groupBox1.Controls.Add(this.radioButtonBinding);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // radioButtonAllElements
            // 
            resources.ApplyResources(this.radioButtonAllElements, "radioButtonAllElements");
            this.radioButtonAllElements.Name = "radioButtonAllElements";
            this.radioButtonAllElements.UseVisualStyleBackColor = true;
            // 
            // radioButtonSelectedElement
            // 
            resources.ApplyResources(this.radioButtonSelectedElement, "radioButtonSelectedElement");
            this.radioButtonSelectedElement.Name = "radioButtonSelectedElement";
            this.radioButtonSelectedElement.UseVisualStyleBackColor = true;
            // 
            // radioButtonBinding
            // 
            resources.ApplyResources(this.radioButtonBinding, "radioButtonBinding");
            this.radioButtonBinding.Name = "radioButtonBinding";
            this.radioButtonBinding.UseVisualStyleBackColor = true;
            // 
            // DataSourceBindingForm
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.labelColumnName);
            this.Controls.Add(this.labelDataSourceName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DataSourceBindingForm";
            this.ShowInTaskbar = false;
            this.Shown += new System.EventHandler(this.DataSourceBindingForm_Shown);
            this.labelColumnName.ResumeLayout(false);
            this.labelColumnName.PerformLayout();
            this.labelDataSourceName.ResumeLayout(false);
            this.labelDataSourceName.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
