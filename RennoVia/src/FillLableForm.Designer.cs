namespace RennoVia
{
    partial class FillLableForm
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
            System.Windows.Forms.ToolStripButton toolStripButtonBackDesignMode;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FillLableForm));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonPreviousView = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonNextView = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonFrom = new System.Windows.Forms.ToolStripLabel();
            this.toolStripNumericUpDownFrom = new Fennerel.Forms.ToolStripNumericUpDown();
            this.toolStripButtonTo = new System.Windows.Forms.ToolStripLabel();
            this.toolStripNumericUpDownTo = new Fennerel.Forms.ToolStripNumericUpDown();
            this.toolStripButtonTotal = new System.Windows.Forms.ToolStripLabel();
            this.toolStripPrintAmount = new Fennerel.Forms.ToolStripNumericUpDown();
            this.toolStripCheckBoxSelected = new Fennerel.Forms.ToolStripCheckBox();
            this.toolStripButtonPrint = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonPrintPreview = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonClose = new System.Windows.Forms.ToolStripButton();
            toolStripButtonBackDesignMode = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripButtonBackDesignMode
            // 
            resources.ApplyResources(toolStripButtonBackDesignMode, "toolStripButtonBackDesignMode");
            toolStripButtonBackDesignMode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            toolStripButtonBackDesignMode.Name = "toolStripButtonBackDesignMode";
            toolStripButtonBackDesignMode.Click += new System.EventHandler(this.toolStripButtonBackDesignMode_Click);
            // 
            // toolStrip1
            // 
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            toolStripButtonBackDesignMode,
            this.toolStripButtonPreviousView,
            this.toolStripButtonNextView,
            this.toolStripButtonFrom,
            this.toolStripNumericUpDownFrom,
            this.toolStripButtonTo,
            this.toolStripNumericUpDownTo,
            this.toolStripButtonTotal,
            this.toolStripPrintAmount,
            this.toolStripCheckBoxSelected,
            this.toolStripButtonPrint,
            this.toolStripButtonPrintPreview,
            this.toolStripButtonClose});
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.MouseEnter += new System.EventHandler(this.toolStrip1_MouseEnter);
            // 
            // toolStripButtonPreviousView
            // 
            resources.ApplyResources(this.toolStripButtonPreviousView, "toolStripButtonPreviousView");
            this.toolStripButtonPreviousView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonPreviousView.Name = "toolStripButtonPreviousView";
            this.toolStripButtonPreviousView.Click += new System.EventHandler(this.toolStripButtonPreviousView_Click);
            // 
            // toolStripButtonNextView
            // 
            resources.ApplyResources(this.toolStripButtonNextView, "toolStripButtonNextView");
            this.toolStripButtonNextView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonNextView.Name = "toolStripButtonNextView";
            this.toolStripButtonNextView.Click += new System.EventHandler(this.toolStripButtonNextView_Click);
            // 
            // toolStripButtonFrom
            // 
            resources.ApplyResources(this.toolStripButtonFrom, "toolStripButtonFrom");
            this.toolStripButtonFrom.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonFrom.Name = "toolStripButtonFrom";
            // 
            // toolStripNumericUpDownFrom
            // 
            resources.ApplyResources(this.toolStripNumericUpDownFrom, "toolStripNumericUpDownFrom");
            this.toolStripNumericUpDownFrom.DecimalPlaces = 0;
            this.toolStripNumericUpDownFrom.Hexadecimal = false;
            this.toolStripNumericUpDownFrom.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.toolStripNumericUpDownFrom.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.toolStripNumericUpDownFrom.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            ((System.Windows.Forms.ToolStripItem)this.toolStripNumericUpDownFrom).Name = "toolStripNumericUpDownFrom";
            this.toolStripNumericUpDownFrom.ReadOnly = false;
            this.toolStripNumericUpDownFrom.ThousandsSeparator = false;
            this.toolStripNumericUpDownFrom.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            ((System.Windows.Forms.ToolStripItem)this.toolStripNumericUpDownFrom).MouseEnter += new System.EventHandler(this.toolStrip1_MouseEnter);
            // 
            // toolStripButtonTo
            // 
            resources.ApplyResources(this.toolStripButtonTo, "toolStripButtonTo");
            this.toolStripButtonTo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonTo.Name = "toolStripButtonTo";
            // 
            // toolStripNumericUpDownTo
            // 
            resources.ApplyResources(this.toolStripNumericUpDownTo, "toolStripNumericUpDownTo");
            this.toolStripNumericUpDownTo.DecimalPlaces = 0;
            this.toolStripNumericUpDownTo.Hexadecimal = false;
            this.toolStripNumericUpDownTo.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.toolStripNumericUpDownTo.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.toolStripNumericUpDownTo.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            ((System.Windows.Forms.ToolStripItem)this.toolStripNumericUpDownTo).Name = "toolStripNumericUpDownTo";
            this.toolStripNumericUpDownTo.ReadOnly = false;
            this.toolStripNumericUpDownTo.ThousandsSeparator = false;
            this.toolStripNumericUpDownTo.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            ((System.Windows.Forms.ToolStripItem)this.toolStripNumericUpDownTo).MouseEnter += new System.EventHandler(this.toolStrip1_MouseEnter);
            // 
            // toolStripButtonTotal
            // 
            resources.ApplyResources(this.toolStripButtonTotal, "toolStripButtonTotal");
            this.toolStripButtonTotal.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonTotal.Name = "toolStripButtonTotal";
            // 
            // toolStripPrintAmount
            // 
            resources.ApplyResources(this.toolStripPrintAmount, "toolStripPrintAmount");
            this.toolStripPrintAmount.DecimalPlaces = 0;
            this.toolStripPrintAmount.Hexadecimal = false;
            this.toolStripPrintAmount.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.toolStripPrintAmount.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.toolStripPrintAmount.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            ((System.Windows.Forms.ToolStripItem)this.toolStripPrintAmount).Name = "toolStripPrintAmount";
            this.toolStripPrintAmount.ReadOnly = false;
            this.toolStripPrintAmount.ThousandsSeparator = false;
            this.toolStripPrintAmount.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            ((System.Windows.Forms.ToolStripItem)this.toolStripPrintAmount).MouseEnter += new System.EventHandler(this.toolStrip1_MouseEnter);
            // 
            // toolStripCheckBoxSelected
            // 
            resources.ApplyResources(this.toolStripCheckBoxSelected, "toolStripCheckBoxSelected");
            ((System.Windows.Forms.ToolStripItem)this.toolStripCheckBoxSelected).BackColor = System.Drawing.Color.Transparent;
            this.toolStripCheckBoxSelected.Checked = false;
            ((System.Windows.Forms.ToolStripItem)this.toolStripCheckBoxSelected).Margin = new System.Windows.Forms.Padding(4, 1, 0, 2);
            ((System.Windows.Forms.ToolStripItem)this.toolStripCheckBoxSelected).Name = "toolStripCheckBoxSelected";
            ((System.Windows.Forms.ToolStripItem)this.toolStripCheckBoxSelected).Click += new System.EventHandler(this.toolStripCheckBoxSelected_Click);
            // 
            // toolStripButtonPrint
            // 
            resources.ApplyResources(this.toolStripButtonPrint, "toolStripButtonPrint");
            this.toolStripButtonPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonPrint.Name = "toolStripButtonPrint";
            this.toolStripButtonPrint.Click += new System.EventHandler(this.toolStripButtonPrint_Click);
            // 
            // toolStripButtonPrintPreview
            // 
            resources.ApplyResources(this.toolStripButtonPrintPreview, "toolStripButtonPrintPreview");
            this.toolStripButtonPrintPreview.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonPrintPreview.Name = "toolStripButtonPrintPreview";
            this.toolStripButtonPrintPreview.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripButtonClose
            // 
            resources.ApplyResources(this.toolStripButtonClose, "toolStripButtonClose");
            this.toolStripButtonClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonClose.Name = "toolStripButtonClose";
            this.toolStripButtonClose.Click += new System.EventHandler(this.toolStripButtonClose_Click);
            // 
            // FillLableForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.toolStrip1);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.Name = "FillLableForm";
            this.Opacity = 0.5;
            this.ShowInTaskbar = false;
            this.Activated += new System.EventHandler(this.FillLableForm_Activated);
            this.Deactivate += new System.EventHandler(this.FillLableForm_Deactivate);
            this.Enter += new System.EventHandler(this.toolStrip1_MouseEnter);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private Fennerel.Forms.ToolStripNumericUpDown toolStripPrintAmount;
        private System.Windows.Forms.ToolStripButton toolStripButtonPrint;
        private System.Windows.Forms.ToolStripButton toolStripButtonPrintPreview;
        private System.Windows.Forms.ToolStripButton toolStripButtonClose;
        private System.Windows.Forms.ToolStripButton toolStripButtonNextView;
        private System.Windows.Forms.ToolStripButton toolStripButtonPreviousView;
        private Fennerel.Forms.ToolStripNumericUpDown toolStripNumericUpDownFrom;
        private Fennerel.Forms.ToolStripNumericUpDown toolStripNumericUpDownTo;
        private System.Windows.Forms.ToolStripLabel toolStripButtonFrom;
        private System.Windows.Forms.ToolStripLabel toolStripButtonTo;
        private System.Windows.Forms.ToolStripLabel toolStripButtonTotal;
        private Fennerel.Forms.ToolStripCheckBox toolStripCheckBoxSelected;
    }
}
