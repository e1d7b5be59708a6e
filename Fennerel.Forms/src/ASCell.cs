using System;
using System.Windows.Forms;

namespace Fennerel.Forms
{
    /// <summary>
    /// A copied grid cell, kept on the clipboard with its position.
    /// </summary>
    [Serializable]
    public class ASCell
    {
        public ASCell(DataGridViewCell cell)
        {
            this._RowIndex = cell.RowIndex;
            this._ColumnIndex = cell.ColumnIndex;
            this._Value = cell.Value;
        }

        private int _RowIndex;
        public int RowIndex
        {
            get { return this._RowIndex; }
        }

        private int _ColumnIndex;
        public int ColumnIndex
        {
            get { return this._ColumnIndex; }
        }

        private object _Value;
        public object Value
        {
            get { return this._Value; }
        }

        /// <summary>
        /// The value as text, empty for null.
        /// </summary>
        public override string ToString()
        {
            return Convert.ToString(this._Value);
        }
    }
}
