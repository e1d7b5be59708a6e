using System.Windows.Forms;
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
    }
}
