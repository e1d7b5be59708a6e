using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Fennerel.Forms
{
    /// <summary>
    /// A copied grid row, kept on the clipboard with its index and its cells.
    /// </summary>
    [Serializable]
    public class ASLine
    {
        public ASLine(DataGridViewRow row)
        {
            this._LineIndex = row.Index;
            foreach (DataGridViewCell cell in row.Cells)
            {
                this._Cells.Add(new ASCell(cell));
            }
        }

        private int _LineIndex;
        public int LineIndex
        {
            get { return this._LineIndex; }
        }

        private List<ASCell> _Cells = new List<ASCell>();
        public List<ASCell> Cells
        {
            get { return this._Cells; }
        }

        /// <summary>
        /// The cell values joined by tabs.
        /// </summary>
        public override string ToString()
        {
            return string.Join("\t", this._Cells.ConvertAll<string>(delegate(ASCell cell) { return cell.ToString(); }).ToArray());
        }
    }
}
