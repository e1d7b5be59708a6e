using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Fennerel.Forms
{
    /// <summary>
    /// The editing control of DataGridViewComboEditBoxCell: a combo box whose text is the cell's
    /// value, so a value can be picked from the list or typed.
    /// </summary>
    [ToolboxItem(false)]
    public class DataGridViewComboEditBoxControl : ComboBox, IDataGridViewEditingControl
    {
        public DataGridViewComboEditBoxControl()
        {
            this.TabStop = false;
        }

        private System.Windows.Forms.DataGridView _DataGridView;
        private int _RowIndex;
        private bool _ValueChanged;

        public System.Windows.Forms.DataGridView EditingControlDataGridView
        {
            get { return this._DataGridView; }
            set { this._DataGridView = value; }
        }

        public object EditingControlFormattedValue
        {
            get { return this.Text; }
            set { this.Text = Convert.ToString(value); }
        }

        public int EditingControlRowIndex
        {
            get { return this._RowIndex; }
            set { this._RowIndex = value; }
        }

        public bool EditingControlValueChanged
        {
            get { return this._ValueChanged; }
            set { this._ValueChanged = value; }
        }

        public Cursor EditingPanelCursor
        {
            get { return Cursors.Default; }
        }

        public bool RepositionEditingControlOnValueChange
        {
            get { return false; }
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            this.Font = dataGridViewCellStyle.Font;
            this.ForeColor = dataGridViewCellStyle.ForeColor;
            this.BackColor = System.Drawing.Color.FromArgb(255, dataGridViewCellStyle.BackColor);
        }

        /// <summary>
        /// The caret keys stay in the text and the arrow keys in an open list; the rest goes to
        /// the grid when it wants it.
        /// </summary>
        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                    return this.DropDownStyle != ComboBoxStyle.DropDownList;
                case Keys.Up:
                case Keys.Down:
                case Keys.PageUp:
                case Keys.PageDown:
                    return this.DroppedDown;
                default:
                    return !dataGridViewWantsInputKey;
            }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return this.EditingControlFormattedValue;
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
            if (selectAll)
            {
                this.SelectAll();
            }
        }

        /// <summary>
        /// Every text change marks the cell dirty, so the grid commits the typed or picked value.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (this._DataGridView != null && !this._ValueChanged)
            {
                this._ValueChanged = true;
                this._DataGridView.NotifyCurrentCellDirty(true);
            }
        }
    }
}
