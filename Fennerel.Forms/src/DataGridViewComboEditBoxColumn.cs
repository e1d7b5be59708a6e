/*
 * Gives a grid column whose cells edit text through a combo-style editing control. The column
 * holds the settings: an item list or a data source with display and value members, the drop-down
 * style, the width and the visible item count. When a cell enters edit mode, it copies those
 * settings from its owning column onto the grid's editing control and seeds the control's text
 * from the cell value. Cell values are strings, so whatever is typed or picked is stored as text.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;

namespace Fennerel.Forms
{
    public class DataGridViewComboEditBoxCell : DataGridViewTextBoxCell
    {
        /// <summary>
        /// Stores nothing per cell. While a DataGridViewComboEditBoxControl is the grid's editing
        /// control, this returns that control's live item list; otherwise it returns null.
        /// </summary>
        public System.Windows.Forms.ComboBox.ObjectCollection Items
        {
            get
            {
                var e = DataGridView.EditingControl as DataGridViewComboEditBoxControl;
                if (e != null)
                    return e.Items;

                return null;
            }
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

            // Settings are copied from the owning column at every edit start, so the control
            // always reflects the column's current list and style.
            var ecl = DataGridView.EditingControl as DataGridViewComboEditBoxControl;
            var cell = (DataGridViewComboEditBoxColumn)OwningColumn;
            if (ecl != null && cell != null)
            {
                ecl.DropDownStyle = cell.DropDownStyle;
                ecl.DropDownWidth = cell.DropDownWidth;
                ecl.MaxDropDownItems = cell.MaxDropDownItems;
                // A data source takes precedence: when one is set, the column's Items are ignored
                // and the control binds to the source using the column's display and value
                // members.
                if (cell.DataSource != null)
                {
                    ecl.DataSource = cell.DataSource;
                    ecl.DisplayMember = cell.DisplayMember;
                    ecl.ValueMember = cell.ValueMember;
                }
                else
                {
                    // Clearing first drops items left from an earlier edit. Duplicates in the
                    // column list are skipped, so a list of A, B, A yields A and B.
                    ecl.Items.Clear();
                    foreach (var item in cell.Items)
                    {
                        if (!ecl.Items.Contains(item))
                        {
                            ecl.Items.Add(item);
                        }
                    }
                }

                // Convert.ToString turns a null value into an empty string, so a new row starts
                // with blank text.
                ecl.Text = Convert.ToString(Value);
            }
        }

        public override Type EditType
        {
            get
            {
                return typeof(DataGridViewComboEditBoxControl);
            }
        }

        public override Type ValueType
        {
            get
            {
                return typeof(string);
            }
        }

        public override object DefaultNewRowValue
        {
            get
            {
                return "";
            }
        }
    }

    public class DataGridViewComboEditBoxColumn : DataGridViewColumn
    {
        /// <summary>
        /// Used as the editor's item source by the column's cells. Clones receive this same list
        /// instance, so adding to one column's Items also changes its clones.
        /// </summary>
        private ArrayList _Items = new ArrayList();
        private int _MaxDropDownItems = 8;
        private int _DropDownWidth = 80;
        private object dataSoruce;
        private string valueMember;
        private string displayMember;
        public override object Clone()
        {
            // If the base copy is not this column type, a fresh column with default settings is
            // returned instead of a copy.
            var c = base.Clone() as DataGridViewComboEditBoxColumn;
            if (c != null)
            {
                c._Items = _Items;
                c.dataSoruce = dataSoruce;
                c._DropDownWidth = _DropDownWidth;
                c._MaxDropDownItems = _MaxDropDownItems;
                c.displayMember = displayMember;
                c.valueMember = valueMember;
                c.DropDownStyle = DropDownStyle;
                return c;
            }

            return new DataGridViewComboEditBoxColumn();
        }

        public System.Collections.ArrayList Items
        {
            get { return _Items; }
        }

        public int MaxDropDownItems
        {
            get { return _MaxDropDownItems; }
            set { _MaxDropDownItems = value; }
        }

        public int DropDownWidth
        {
            get { return _DropDownWidth; }
            set { _DropDownWidth = value; }
        }

        public object DataSource { get { return dataSoruce; } set { dataSoruce = value; } }

        public string ValueMember { get { return valueMember; } set { valueMember = value; } }

        public string DisplayMember { get { return displayMember; } set { displayMember = value; } }


        public DataGridViewComboEditBoxColumn()
            : base(new DataGridViewComboEditBoxCell())
        {
        }

        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // Null passes. Any other template must be a DataGridViewComboEditBoxCell or derive
                // from it, as DataGridViewStepComboBoxCell does.
                if (value != null && !typeof(DataGridViewComboEditBoxCell).IsAssignableFrom(value.GetType()))
                    throw new InvalidCastException("is not DataGridViewComboxExCell");
                base.CellTemplate = value;
            }
        }

        private DataGridViewComboEditBoxCell ComboBoxCellTemplate
        {
            get
            {
                return (DataGridViewComboEditBoxCell)CellTemplate;
            }
        }

        /// <summary>
        /// When left unset, this is the enum's zero value, ComboBoxStyle.Simple.
        /// </summary>
        public ComboBoxStyle DropDownStyle { get; set; }
    }
}
