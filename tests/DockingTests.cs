using System;
using System.Data.Odbc;
using System.IO;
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
                form.Show();
                ToolWindow tool = new ToolWindow { Text = "Tool", HideOnClose = true };
                ObjectReplaceEventArgs<DockPanel> changed = null;
                tool.DockPanelChanged += (sender, e) => changed = e;

                tool.Show(panel, DockState.DockRight);
                DockPane pane = tool.DockHandler.Pane;
                Assert.Same(panel, changed.NewObject);
                Assert.True(tool.Visible && pane.Visible);
                Assert.Equal(panel.ClientSize.Width, pane.Right);
                Assert.Equal(200, pane.Width);

                pane.CloseActiveContent();
                Assert.False(tool.Visible);
                Assert.False(tool.IsDisposed);
                Assert.False(pane.Visible);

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
                Assert.Equal(3, changes);
            }
        }
    
        private class EditPanelProbe : DataSourceEditPanel
        {
            public System.Windows.Forms.DataGridView Grid
            {
                get { return this.DataGridView; }
            }
        }

        /// <summary>
        /// Through unixODBC and the SQLite3 ODBC driver, like DataTests.
        /// </summary>
        [Fact]
        public void DataSourcePanelShowsTheRecordsAndInsertsARow()
        {
            string file = Path.Combine(Path.GetTempPath(), "fennerel-panel-" + Guid.NewGuid().ToString("N") + ".db");
            string connection = "Driver=SQLite3;Database=" + file;
            try
            {
                using (OdbcConnection c = new OdbcConnection(connection))
                {
                    c.Open();
                    new OdbcCommand("create table Goods (Name text, Price real)", c).ExecuteNonQuery();
                    new OdbcCommand("insert into Goods values ('apple', 0.5), ('pear', 1.5), ('plum', 2.5)", c).ExecuteNonQuery();
                }
                DataSource ds = new ODBCDataSource(connection) { Name = "Goods", TableName = "Goods" };
                ds.Fill();
                using (Form form = new Form())
                {
                    DockPanel panel = new DockPanel { Dock = DockStyle.Fill };
                    form.Controls.Add(panel);
                    form.Show();
                    EditPanelProbe edit = new EditPanelProbe();
                    edit.Show(panel, DockState.DockBottom);
                    edit.DataSource = ds;
                    Assert.Equal("Goods", edit.TabText);
                    Assert.Equal(new object[] { "apple", "pear", "plum" }, edit.Grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells["Name"].Value));

                    ToolStrip strip = edit.Controls.OfType<ToolStrip>().Single();
                    strip.Items["toolStripButtonInsertRow"].PerformClick();
                    Assert.Equal(4, ds.Count);
                    Assert.Equal(4, edit.Grid.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void DataSourcePanelRemovesTheCurrentColumnFromItsGrid()
        {
            string file = Path.Combine(Path.GetTempPath(), "fennerel-panel-" + Guid.NewGuid().ToString("N") + ".db");
            string connection = "Driver=SQLite3;Database=" + file;
            try
            {
                using (OdbcConnection c = new OdbcConnection(connection))
                {
                    c.Open();
                    new OdbcCommand("create table Goods (Name text, Price real)", c).ExecuteNonQuery();
                    new OdbcCommand("insert into Goods values ('apple', 0.5)", c).ExecuteNonQuery();
                }
                DataSource ds = new ODBCDataSource(connection) { Name = "Goods", TableName = "Goods" };
                ds.Fill();
                using (Form form = new Form())
                {
                    DockPanel panel = new DockPanel { Dock = DockStyle.Fill };
                    form.Controls.Add(panel);
                    form.Show();
                    EditPanelProbe edit = new EditPanelProbe();
                    edit.Show(panel, DockState.DockBottom);
                    edit.DataSource = ds;
                    edit.Grid.CurrentCell = edit.Grid.Rows[0].Cells["Price"];

                    edit.Controls.OfType<ToolStrip>().Single().Items["toolStripButtonRemoveColumn"].PerformClick();
                    Assert.Equal(new[] { "Name" }, edit.Grid.Columns.Cast<DataGridViewColumn>().Select(col => col.DataPropertyName));
                    edit.Grid.Refresh();
                }
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
