/*
 * Drag contract: start from a mouse point returning a rectangle, check dock states and panes, then
 * float at bounds or dock to a pane or panel.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Fennerel.Forms.Docking
{
    internal interface IDockDragSource : IDragSource
    {
        Rectangle BeginDrag(Point ptMouse);
        bool IsDockStateValid(DockState dockState);
        bool CanDockTo(DockPane pane);
        void FloatAt(Rectangle floatWindowBounds);
        void DockTo(DockPane pane, DockStyle dockStyle, int contentIndex);
        void DockTo(DockPanel panel, DockStyle dockStyle);
    }
}
