/*
 * One table column: a width that the setter keeps at 1 or more, and a list of the column's cells.
 * The cells list is created with the column, and callers change its contents through the Cells
 * getter because there is no setter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using Fennerel.Comment;
using Fennerel.Measurement;

namespace Fennerel.Visual.Elements
{
    /// <summary>
    /// 表示表格中的一列。
    /// </summary>
    public class Column
    {

        /// <summary>列宽。</summary>
        [CategoryByCulture("Category_Appearance", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("Column_Width_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("Column_Width_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [System.Reflection.Obfuscation(Exclude = true)]
        [LengthUnit("Millimeter"), TypeConverter(typeof(SingleLengthUnitConverter))]
        public Single Width
        {
            get
            {
                return _Width;
            }
            set
            {
                // Setting the current value again does nothing. Any value below 1 is stored as 1,
                // so 0.4 becomes 1 and 2.5 stays 2.5.
                if (_Width != value)
                {
                    if (value >= 1)
                    {
                        _Width = value;
                    }
                    else
                    {
                        _Width = 1;
                    }
                }
            }
        }
        /// <summary>
        /// Starts at 0 because only the setter enforces the minimum of 1.
        /// </summary>
        private Single _Width;

        /// <summary>
        /// Hidden from the property grid. The list reference itself cannot be replaced, only its
        /// contents changed.
        /// </summary>
        [Browsable(false)]
        /// <summary>获取储存对象的列表。</summary>
        public List<Cell> Cells
        {
            get { return _Cells; }
        }
        private List<Cell> _Cells = new List<Cell>();
    }
}
