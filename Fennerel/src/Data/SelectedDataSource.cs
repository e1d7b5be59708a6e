/*
 * Keeps a duplicate-free list of integer positions for a DataSource and walks it with an internal
 * cursor. The cursor starts at 0, so DataPosition reads the first item immediately. Reset sets it
 * to -1, so a Reset followed by MoveNext and DataPosition visits each item in order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.Common;

namespace Fennerel.Data
{
    public class SelectedDataSource
    {
        private List<int> _SelectedItems = new List<int>();
        private DataSource _DataSource;

        public DataSource DataSource
        {
            get { return _DataSource; }
            set { _DataSource = value; }
        }

        /// <summary>
        /// Returns false and leaves the list unchanged when the value is already present, using a
        /// linear Contains scan.
        /// </summary>
        public bool Add(int item)
        {
            if (!_SelectedItems.Contains(item))
            {
                _SelectedItems.Add(item);
                return true;
            }
            else
            {
                return false;
            }
        }
        public int DataPosition
        {
            get
            {
                // Throws when the cursor is -1 or past the end, for example right after Reset or
                // once MoveNext has returned false.
                return _SelectedItems[this.innerPosition];
            }
        }
        public int Count
        {
            get
            {
                return _SelectedItems.Count;
            }
        }
        private int innerPosition = 0;
        public bool MoveNext()
        {
            this.innerPosition++;
            if (this.innerPosition >= _SelectedItems.Count)
            {
                return false;
            }
            else
            {
                return true;
            }

        }
        public void Reset()
        {
            this.innerPosition = -1;
        }
        /// <summary>
        /// Sorts the items in ascending order without moving the cursor, so the cursor's index now
        /// points at whatever value sorted into that slot.
        /// </summary>
        public void Sort()
        {
            _SelectedItems.Sort();
        }
    }
}
