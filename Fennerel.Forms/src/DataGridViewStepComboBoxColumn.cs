/*
 * Adds filter-as-you-type to the combo edit column. When a cell enters edit mode, it hooks the
 * editing control's events: focus opens the drop-down, and each text change rebuilds the item list
 * from the column's Items. Leaving the control closes the list and unhooks all three handlers.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace Fennerel.Forms
{
    public class DataGridViewStepComboBoxCell : DataGridViewComboEditBoxCell
    {
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            ComboBox comboBox = DataGridView.EditingControl as ComboBox;
            if (comboBox != null)
            {
                comboBox.TextChanged += comboBox_TextChanged;
                comboBox.Enter += comboBox_Enter;
                comboBox.Leave += comboBox_Leave;
            }
        }

        void comboBox_Leave(object sender, EventArgs e)
        {
            var comboBox = DataGridView.EditingControl as ComboBox;
            if (comboBox != null)
            {
                comboBox.DroppedDown = false;
                comboBox.TextChanged -= comboBox_TextChanged;
                comboBox.Enter -= comboBox_Enter;
                comboBox.Leave -= comboBox_Leave;
            }
        }

        void comboBox_Enter(object sender, EventArgs e)
        {
            var comboBox = DataGridView.EditingControl as ComboBox;
            if (comboBox != null)
            {
                comboBox.DroppedDown = true;
            }
        }

        void comboBox_TextChanged(object sender, EventArgs e)
        {
            var comboBox = DataGridView.EditingControl as ComboBox;
            if (comboBox == null)
                return;

            // Setting Text to the sole match further down raises TextChanged again. This check
            // ends that second pass without refiltering.
            if (comboBox.Items.Count == 1 && comboBox.Text == comboBox.Items[0].ToString())
                return;

            comboBox.DroppedDown = true;
            if (comboBox.Text == null)
                return;

            for (int i = comboBox.Items.Count - 1; i >= 0; i--)
            {
                comboBox.Items.RemoveAt(i);
            }

            // Matching is a case-sensitive substring test against the column's Items, never its
            // data source, and empty text restores the full list. For example, with Apple, Grape
            // and Pear, typing ap keeps only Grape.
            foreach (var item in ((DataGridViewComboEditBoxColumn)OwningColumn).Items)
            {
                if (item.ToString().Contains(comboBox.Text) || string.IsNullOrEmpty(comboBox.Text))
                {
                    comboBox.Items.Add(item);
                }
            }

            // A single remaining match is filled in completely, so typing ap in the example above
            // turns the text into Grape.
            if (comboBox.Items.Count == 1)
            {
                comboBox.Text = comboBox.Items[0].ToString();
            }
        }
    }

    public class DataGridViewStepComboBoxColumn : DataGridViewComboEditBoxColumn
    {
        public DataGridViewStepComboBoxColumn()
        {
            CellTemplate = new DataGridViewStepComboBoxCell();
        }
    }
}
