namespace RennoVia
{
    partial class SelectNewModeForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectNewModeForm));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonNewFromTemplate = new System.Windows.Forms.Button();
            this.buttonEmptyDocument = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AccessibleDescription = null;
            this.tableLayoutPanel1.AccessibleName = null;
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.BackgroundImage = null;
            this.tableLayoutPanel1.Controls.Add(this.buttonCancel, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.buttonNewFromTemplate, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.buttonEmptyDocument, 0, 0);
            this.tableLayoutPanel1.Font = null;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // buttonCancel
            // 
            this.buttonCancel.AccessibleDescription = null;
            this.buttonCancel.AccessibleName = null;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.BackgroundImage = null;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Font = null;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonNewFromTemplate
            // 
            this.buttonNewFromTemplate.AccessibleDescription = null;
            this.buttonNewFromTemplate.AccessibleName = null;
            resources.ApplyResources(this.buttonNewFromTemplate, "buttonNewFromTemplate");
            this.buttonNewFromTemplate.BackgroundImage = null;
            this.buttonNewFromTemplate.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.buttonNewFromTemplate.Font = null;
            this.buttonNewFromTemplate.Name = "buttonNewFromTemplate";
            this.buttonNewFromTemplate.UseVisualStyleBackColor = true;
            // 
            // buttonEmptyDocument
            // 
            this.buttonEmptyDocument.AccessibleDescription = null;
            this.buttonEmptyDocument.AccessibleName = null;
            resources.ApplyResources(this.buttonEmptyDocument, "buttonEmptyDocument");
            this.buttonEmptyDocument.BackgroundImage = null;
            this.buttonEmptyDocument.DialogResult = System.Windows.Forms.DialogResult.No;
            this.buttonEmptyDocument.Font = null;
            this.buttonEmptyDocument.Name = "buttonEmptyDocument";
            this.buttonEmptyDocument.UseVisualStyleBackColor = true;
            // 
            // SelectNewModeForm
            // 
            this.AcceptButton = this.buttonNewFromTemplate;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectNewModeForm";
            this.Opacity = 0.8;
            this.ShowInTaskbar = false;
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Button buttonNewFromTemplate;
        private System.Windows.Forms.Button buttonEmptyDocument;
        private System.Windows.Forms.Button buttonCancel;
    }
}
