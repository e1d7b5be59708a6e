/*
 * Floating, semi-transparent print toolbar that keeps a From/To/Amount page range consistent and
 * passes its button clicks on as public events for an owner to handle. Changing any of the three
 * spin boxes runs one of the handlers below, which recomputes another value so that To equals From
 * plus Amount minus one, within the boxes' limits. Closing by the user only hides the window.
 * Opacity rises to full while the form is active and drops when it is not, and pointing at the
 * strip activates it.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using Fennerel.Forms;

namespace RennoVia
{
    [Obfuscation(Exclude = true, ApplyToMembers = false)]
    public partial class FillLableForm : Form
    {
        public event EventHandler BackDesignModeChicked;

        #region LabeledForm

        public FillLableForm()
        {
            InitializeComponent();

            // These range handlers are wired here rather than in the designer; each one can set
            // another box and so trigger the next handler.
            toolStripNumericUpDownTo.ValueChanged +=
                new EventHandler(toolStripNumericUpDownTo_ValueChanged);
            toolStripNumericUpDownFrom.ValueChanged +=
                new EventHandler(toolStripNumericUpDownFrom_ValueChanged);
            toolStripPrintAmount.ValueChanged +=
                new EventHandler(toolStripPrintAmount_ValueChanged);
        }

        private void toolStripPrintAmount_ValueChanged(object sender, EventArgs e)
        {
            // Recomputes To from the new amount, clamped to To's limits; e.g. From 3 and Amount 5
            // give To 7, and To's handler then derives Amount 7 - 3 + 1 = 5 again, so the values
            // agree.
            toolStripNumericUpDownTo.Value= Math.Min(Math.Max(
                    toolStripPrintAmount.Value + 
                    toolStripNumericUpDownFrom.Value - 1, 
                    toolStripNumericUpDownTo.Minimum),
                    toolStripNumericUpDownTo.Maximum);
        }

        private void toolStripNumericUpDownFrom_ValueChanged(object sender, EventArgs e)
        {
            // Keeps To fixed and recomputes the amount, clamped at 0 below; e.g. From 8 with To 5
            // gives -2, stored as 0, and if that changes the amount, its handler then moves To to
            // 8 + 0 - 1 = 7.
            toolStripPrintAmount.Value= Math.Min(Math.Max(
                    toolStripNumericUpDownTo.Value - 
                    toolStripNumericUpDownFrom.Value + 1,
                    toolStripPrintAmount.Minimum),
                    toolStripPrintAmount.Maximum);
            // Raised only after the amount has been updated, so subscribers read the adjusted
            // range.
            this.OnPrintFromChangedChanged(e);
        }

        private void toolStripNumericUpDownTo_ValueChanged(object sender, EventArgs e)
        {
            toolStripPrintAmount.Value = Math.Min(Math.Max(
                toolStripNumericUpDownTo.Value - 
                toolStripNumericUpDownFrom.Value + 1,
                toolStripPrintAmount.Minimum),
                toolStripPrintAmount.Maximum);
            // As with From, the change notice follows the amount update.
            this.OnPrintToChangedChanged(e);
        }

        /// <summary>
        /// Whole-number wrappers over the spin boxes; the setters assign Value, so they go through
        /// the same ValueChanged handlers as editing in the toolbar.
        /// </summary>
        public Int32 PrintAmout
        {
            get { return (Int32)toolStripPrintAmount.Value; }
            set { toolStripPrintAmount.Value = value; }
        }

        public Int32 PrintFrom
        {
            get { return (Int32)toolStripNumericUpDownFrom.Value; }
            set { toolStripNumericUpDownFrom.Value = value; }
        }

        public Int32 PrintTo
        {
            get { return (Int32)toolStripNumericUpDownTo.Value; }
            set { toolStripNumericUpDownTo.Value = value; }

        }
        protected virtual void OnBackDesignModeChicked(EventArgs e)
        {
            if (BackDesignModeChicked != null)
            {
                BackDesignModeChicked(this, e);
            }
        }

        #endregion


        #region Property

        public event EventHandler PreviousViewChicked;
        public void OnPreviousViewChicked(EventArgs e)
        {
            if (this.PreviousViewChicked != null)
            {
                this.PreviousViewChicked(this, e);
            }
        }

        public event EventHandler NextViewChicked;
        public void OnNextViewChicked(EventArgs e)
        {
            if (this.NextViewChicked != null)
            {
                this.NextViewChicked(this, e);
            }
        }

        public event EventHandler PrintChicked;
        public void OnPrintChicked(EventArgs e)
        {
            if (this.PrintChicked != null)
            {
               
                 this.PrintChicked(this, e);
            }
        }

        public void OnPrintPreviewChicked(EventArgs e)
        {
            if (this.PrintPreviewChicked != null)
                this.PrintPreviewChicked(this, e);
        }

        public event System.EventHandler PrintToChanged;
        public void OnPrintToChangedChanged(EventArgs e)
        {
            if (this.PrintToChanged != null)
            {
                this.PrintToChanged(this, e);
            }
        }

        public event System.EventHandler PrintFromChanged;
        public void OnPrintFromChangedChanged(EventArgs e)
        {
            if (this.PrintFromChanged != null)
            {
                this.PrintFromChanged(this, e);
            }
        }
        public event EventHandler PrintPreviewChicked; 
        #endregion


        private void toolStripButtonBackDesignMode_Click(object sender, EventArgs e)
        {
            this.OnBackDesignModeChicked(e);
            // Focus is handed back to the strip after the event is raised, as in the other button
            // handlers.
            this.toolStrip1.Focus();
        }

        private void toolStripButtonPrint_Click(object sender, EventArgs e)
        {
            this.OnPrintChicked(e);
            this.toolStrip1.Focus();
          
        }

        private void toolStrip1_MouseEnter(object sender, EventArgs e)
        {
            // Wired to the strip, to each spin box and to the form's Enter event, so pointing at
            // the toolbar activates the form and the Activated handler restores full opacity.
            this.Activate();
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            this.OnPrintPreviewChicked(e);
            this.toolStrip1.Focus();
        }

        private void toolStripButtonClose_Click(object sender, EventArgs e)
        {

            // Hides instead of closing, keeping the instance and its range for the next Show.
            this.Hide();
            this.toolStrip1.Focus();
        }
        /// <summary>
        /// Closing by the user only hides the form, so the instance, its range and its subscribers survive for
        /// the next Show.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {   
            FormClosingEventArgs fe = e as FormClosingEventArgs;
            // Other close reasons, such as application exit, pass through uncancelled; arguments
            // that are not FormClosingEventArgs are treated like a user close.
            if (fe == null || fe.CloseReason == CloseReason.UserClosing)
            {
                this.Visible = false;
                e.Cancel = true;
            }
            base.OnClosing(e);
           
        }

        private void toolStripButtonPreviousView_Click(object sender, EventArgs e)
        {
            this.OnPreviousViewChicked(e);
            this.toolStrip1.Focus();
        }

        private void toolStripButtonNextView_Click(object sender, EventArgs e)
        {
            this.OnNextViewChicked(e);
            this.toolStrip1.Focus();
        }

        private void FillLableForm_Activated(object sender, EventArgs e)
        {
            this.Opacity = 1;
        }

        private void FillLableForm_Deactivate(object sender, EventArgs e)
        {
            // Drops to 0.2 when another window takes focus, lower than the 0.5 set at design time.
            this.Opacity = 0.2;
        }

        private void toolStripCheckBoxSelected_Click(object sender, EventArgs e)
        {

        }
    }
}
