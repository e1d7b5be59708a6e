/*
 * These tests exercise the toolbox strip, its buttons, the tool strip number box and the grid
 * control through their public and protected members. The toolbox tests need no window. The number
 * box and grid tests put the control on a shown Form so that layout, binding and selection run as
 * they do on screen. The grid tests bind a DataTable, or a BindingSource over one, after the form
 * is shown, then select rows and check the data behind the grid rather than its cells.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Fennerel.Forms;
using Xunit;

namespace Fennerel.Tests
{
    public class FormsControlsTests
    {
        /// <summary>
        /// Subclasses the button only to reach the protected CreateDragData from a test; the probe
        /// is never placed on a strip.
        /// </summary>
        private class DragProbe : ToolBoxStripButton
        {
            public IDataObject DragData()
            {
                return this.CreateDragData();
            }
        }

        [Fact]
        public void ToolBoxDragCarriesTheOperateCodeAsString()
        {
            IDataObject data = new DragProbe { OperateCode = "Code128" }.DragData();
            // LabelWorkLayer.OnDragEnter reads the element kind this way.
            Assert.Equal("Code128", data.GetData(typeof(string)));
        }

        [Fact]
        public void ToolBoxStripChecksOneButtonAndDefaultUnchecksAll()
        {
            TooBoxToolStrip strip = new TooBoxToolStrip();
            ToolBoxStripButton text = new ToolBoxStripButton { OperateCode = "Text" }, circle = new ToolBoxStripButton { OperateCode = "Circle" };
            strip.Items.AddRange(new ToolStripItem[] { text, circle });
            int changes = 0;
            // Counts CurrentOperateChanged raises; the last assert expects 3, one for each of the
            // two clicks and one for the reset to the default.
            strip.CurrentOperateChanged += (sender, e) => changes++;

            // PerformClick goes through the button's own click handling, so the strip checks and
            // unchecks buttons as it would for a user's click.
            text.PerformClick();
            circle.PerformClick();
            Assert.Equal("Circle", strip.CurrentOperate);
            Assert.False(text.Checked);
            Assert.True(circle.Checked);

            // Neither button's code is the default operate, so setting the default must leave
            // every button unchecked.
            strip.CurrentOperate = strip.DefaultOperate;
            Assert.False(text.Checked || circle.Checked);
            Assert.Equal(3, changes);
        }

        [Fact]
        public void NumberBoxOnAToolStripKeepsItsWidth()
        {
            using (Form form = new Form())
            {
                ToolStrip strip = new ToolStrip();
                ToolStripNumericUpDown box = new ToolStripNumericUpDown();
                // The asserted 64 is this width, which must survive the strip laying out the
                // hosted control once the form is shown.
                box.Size = new Size(64, 23);
                strip.Items.Add(box);
                form.Controls.Add(strip);
                form.Show();
                // Lets pending layout messages run before the width is read.
                Application.DoEvents();

                Assert.Equal(64, box.Width);
            }
        }

        [Fact]
        public void GridCopiesARowAndPastesItAsANewRow()
        {
            DataTable table = new DataTable();
            table.Columns.Add("Name");
            table.Columns.Add("Count", typeof(int));
            table.Rows.Add("apple", 3);
            table.Rows.Add("pear", 5);
            using (Form form = new Form())
            {
                Fennerel.Forms.DataGridView grid = new Fennerel.Forms.DataGridView { Dock = DockStyle.Fill };
                form.Controls.Add(grid);
                form.Show();
                // DataSource is set after Show, so the grid builds its rows with a window; Rows[1]
                // is "pear".
                grid.DataSource = table;
                grid.Rows[1].Selected = true;

                // Cells are joined by tabs and each row ends in CRLF, so the "pear" row with Count
                // 5 gives "pear\t5\r\n".
                grid.ASCopyLines(grid.SelectedRows);
                Assert.Equal("pear\t5\r\n", Clipboard.GetText());
                // Index 2 is the new row after the two data rows. EndEdit then commits the pasted
                // edit so that it reaches the table, which leaves 3 rows with Count typed as 5.
                Assert.True(grid.ASPasteLine(2));
                grid.EndEdit();

                Assert.Equal(3, table.Rows.Count);
                Assert.Equal("pear", table.Rows[2]["Name"]);
                Assert.Equal(5, table.Rows[2]["Count"]);
            }
        }
    
        [Fact]
        public void GridRaisesRowEnterWhenARowTakesTheCurrentCell()
        {
            DataTable table = new DataTable();
            table.Columns.Add("Name");
            table.Rows.Add("apple");
            table.Rows.Add("pear");
            using (Form form = new Form())
            {
                Fennerel.Forms.DataGridView grid = new Fennerel.Forms.DataGridView { Dock = DockStyle.Fill };
                form.Controls.Add(grid);
                form.Show();
                grid.DataSource = table;
                int entered = -1;
                // Starts at -1 so that the assert fails if RowEnter is never raised.
                grid.RowEnter += (s, e) => entered = e.RowIndex;

                grid.CurrentCell = grid.Rows[1].Cells[0];

                Assert.Equal(1, entered);
            }
        }

        [Fact]
        public void GridDeletesSelectedRowsFromItsData()
        {
            DataTable table = new DataTable();
            table.Columns.Add("Name");
            table.Rows.Add("apple");
            table.Rows.Add("pear");
            table.Rows.Add("plum");
            // Rows go through a BindingSource, and deletion is counted through it; its view leaves
            // out rows marked deleted.
            BindingSource source = new BindingSource { DataSource = table };
            using (Form form = new Form())
            {
                Fennerel.Forms.DataGridView grid = new Fennerel.Forms.DataGridView { Dock = DockStyle.Fill, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
                form.Controls.Add(grid);
                form.Show();
                grid.DataSource = source;
                // Clears whatever the binding selected first, so only rows 0 and 2 are selected
                // and "pear" is the one left.
                grid.ClearSelection();
                grid.Rows[0].Selected = true;
                grid.Rows[2].Selected = true;

                grid.DeleteRows(grid.SelectedRows);

                Assert.Equal(1, source.Count);
                Assert.Equal("pear", ((DataRowView)source[0])["Name"]);
            }
        }
    }
}
