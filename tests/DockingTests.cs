using System;
using System.Linq;
using System.Windows.Forms;
using Fennerel.Data;
using Fennerel.Forms.Docking;
using Fennerel.Forms.Views;
using Xunit;

namespace Fennerel.Tests
{
    public class DockingTests
    {
        [Fact]
        public void ToolWindowClosedWithHideOnCloseIsHiddenAndShowsAgain()
        {
            using (Form form = new Form { ClientSize = new System.Drawing.Size(800, 600) })
            {
                DockPanel panel = new DockPanel { Dock = DockStyle.Fill };
                form.Controls.Add(panel);
                // The form is shown first because a control reports Visible as false while its
                // parent is hidden.
                form.Show();
                ToolWindow tool = new ToolWindow { Text = "Tool", HideOnClose = true };
                ObjectReplaceEventArgs<DockPanel> changed = null;
                tool.DockPanelChanged += (sender, e) => changed = e;

                tool.Show(panel, DockState.DockRight);
                DockPane pane = panel.Controls.OfType<DockPane>().Single(p => p.DockState == DockState.DockRight);
                Assert.Same(panel, changed.NewObject);
                Assert.True(tool.Visible && pane.Visible);
                Assert.Equal(panel.ClientSize.Width, pane.Right);
                // The right-docked pane sits flush with the panel's right edge, 200 pixels wide.
                Assert.Equal(200, pane.Width);

                // With HideOnClose, closing hides the window instead of disposing it. The pane,
                // now without content, hides too.
                pane.CloseActiveContent();
                Assert.False(tool.Visible);
                Assert.False(tool.IsDisposed);
                Assert.False(pane.Visible);

                // Showing again brings back the same pane with the tool active.
                tool.Show(panel, DockState.DockRight);
                Assert.True(tool.Visible && pane.Visible);
                Assert.Same(tool, pane.ActiveContent);
            }
        }

        [Fact]
        public void ClosingTheActiveDocumentBringsTheOtherOnTop()
        {
            using (Form form = new Form())
            {
                DockPanel panel = new DockPanel { Dock = DockStyle.Fill };
                form.Controls.Add(panel);
                form.Show();
                DockContent first = new DockContent { Text = "First" }, second = new DockContent { Text = "Second" };
                int changes = 0;
                panel.ActiveDocumentChanged += (sender, e) => changes++;
                first.Show(panel, DockState.Document);
                second.Show(panel, DockState.Document);
                Assert.Same(second, panel.ActiveDocument);

                second.Close();
                Assert.True(second.IsDisposed);
                Assert.Same(first, panel.ActiveDocument);
                Assert.Equal(new IDockContent[] { first }, panel.Documents);
                // Three changes: showing first, showing second, and closing second, which returns
                // to first.
                Assert.Equal(3, changes);
            }
        }
    
        /// <summary>
        /// Exposes the panel's protected grid to the tests.
        /// </summary>
        private class EditPanelProbe : DataSourceEditPanel
        {
            public System.Windows.Forms.DataGridView Grid
            {
                get { return this.DataGridView; }
            }
        }

        /// <summary>Shows the goods, filled from their table, in an edit panel docked at the bottom of the form.</summary>
        private static EditPanelProbe ShowGoods(Form form, GoodsDatabase goods)
        {
            DataSource ds = new ODBCDataSource(goods.Connection) { Name = "Goods", TableName = "Goods" };
            // Filled before it is attached, so the grid gets rows straight away.
            ds.Fill();
            DockPanel panel = new DockPanel { Dock = DockStyle.Fill };
            form.Controls.Add(panel);
            form.Show();
            EditPanelProbe edit = new EditPanelProbe();
            edit.Show(panel, DockState.DockBottom);
            edit.DataSource = ds;
            return edit;
        }

        [Fact]
        public void DataSourcePanelShowsTheRecordsAndInsertsARow()
        {
            using (GoodsDatabase goods = new GoodsDatabase("apple", "pear", "plum"))
            using (Form form = new Form())
            {
                EditPanelProbe edit = ShowGoods(form, goods);
                // The tab text is taken from the source's Name.
                Assert.Equal("Goods", edit.TabText);
                // The grid's blank new-row placeholder is not a record.
                Assert.Equal(new object[] { "apple", "pear", "plum" }, edit.Grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells["Name"].Value));

                ToolStrip strip = edit.Controls.OfType<ToolStrip>().Single();
                strip.Items["toolStripButtonInsertRow"].PerformClick();
                Assert.Equal(4, edit.DataSource.Count);
                Assert.Equal(4, edit.Grid.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));
            }
        }

        [Fact]
        public void DataSourcePanelRemovesTheCurrentColumnFromItsGrid()
        {
            using (GoodsDatabase goods = new GoodsDatabase("apple"))
            using (Form form = new Form())
            {
                EditPanelProbe edit = ShowGoods(form, goods);
                // The current cell decides which column is removed.
                edit.Grid.CurrentCell = edit.Grid.Rows[0].Cells["Price"];

                edit.Controls.OfType<ToolStrip>().Single().Items["toolStripButtonRemoveColumn"].PerformClick();
                Assert.Equal(new[] { "Name" }, edit.Grid.Columns.Cast<DataGridViewColumn>().Select(col => col.DataPropertyName));
                // Forces a repaint with the column gone.
                edit.Grid.Refresh();
            }
        }
    }
}
