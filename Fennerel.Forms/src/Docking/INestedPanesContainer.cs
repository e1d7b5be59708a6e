/*
 * Read-only view of a nested-pane container: its dock state, displayed rectangle, all and visible
 * panes, and float flag.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Fennerel.Forms.Docking
{
    public interface INestedPanesContainer
    {
        DockState DockState { get; }
        Rectangle DisplayingRectangle { get; }
        NestedPaneCollection NestedPanes { get; }
        VisibleNestedPaneCollection VisibleNestedPanes { get; }
        bool IsFloat { get; }
    }
}
