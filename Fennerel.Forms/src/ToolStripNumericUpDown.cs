using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Fennerel.Forms
{
    /// <summary>
    /// A NumericUpDown on a ToolStrip.
    /// </summary>
    [Obfuscation(Exclude = true, ApplyToMembers = false)]
    public class ToolStripNumericUpDown : ToolStripControlHost
    {
        public ToolStripNumericUpDown()
            : base(new NumericUpDown())
        {
        }

        /// <summary>
        /// This is the hosted control passed to the base constructor; every property below reads
        /// and writes it directly.
        /// </summary>
        private NumericUpDown NumericUpDown
        {
            get { return (NumericUpDown)this.Control; }
        }

        public int DecimalPlaces
        {
            get { return this.NumericUpDown.DecimalPlaces; }
            set { this.NumericUpDown.DecimalPlaces = value; }
        }

        public bool Hexadecimal
        {
            get { return this.NumericUpDown.Hexadecimal; }
            set { this.NumericUpDown.Hexadecimal = value; }
        }

        public decimal Increment
        {
            get { return this.NumericUpDown.Increment; }
            set { this.NumericUpDown.Increment = value; }
        }

        public decimal Maximum
        {
            get { return this.NumericUpDown.Maximum; }
            set { this.NumericUpDown.Maximum = value; }
        }

        public decimal Minimum
        {
            get { return this.NumericUpDown.Minimum; }
            set { this.NumericUpDown.Minimum = value; }
        }

        public bool ReadOnly
        {
            get { return this.NumericUpDown.ReadOnly; }
            set { this.NumericUpDown.ReadOnly = value; }
        }

        public bool ThousandsSeparator
        {
            get { return this.NumericUpDown.ThousandsSeparator; }
            set { this.NumericUpDown.ThousandsSeparator = value; }
        }

        public decimal Value
        {
            get { return this.NumericUpDown.Value; }
            // NumericUpDown rejects values outside Minimum to Maximum with
            // ArgumentOutOfRangeException.
            set { this.NumericUpDown.Value = value; }
        }

        /// <summary>
        /// Raised when the hosted control's value changes.
        /// </summary>
        public event EventHandler ValueChanged;

        protected virtual void OnValueChanged(EventArgs e)
        {
            // The sender is this item, not the hosted control.
            if (this.ValueChanged != null)
            {
                this.ValueChanged(this, e);
            }
        }

        /// <summary>
        /// The item keeps the size it was given: Mono takes a NumericUpDown's preferred width
        /// as its buttons alone, which hides the number.
        /// </summary>
        public override Size GetPreferredSize(Size constrainingSize)
        {
            // An auto-size layout never widens the item, so set Size explicitly to show the
            // number.
            return this.Size;
        }

        protected override void OnSubscribeControlEvents(Control control)
        {
            // The base calls this when the control is attached and the unsubscribe method when it
            // is detached, so each attach adds one handler and each detach removes it.
            base.OnSubscribeControlEvents(control);
            ((NumericUpDown)control).ValueChanged += new EventHandler(NumericUpDown_ValueChanged);
        }

        protected override void OnUnsubscribeControlEvents(Control control)
        {
            base.OnUnsubscribeControlEvents(control);
            ((NumericUpDown)control).ValueChanged -= new EventHandler(NumericUpDown_ValueChanged);
        }

        private void NumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            this.OnValueChanged(e);
        }
    }
}
