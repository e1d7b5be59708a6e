/*
 * Members to begin, move by offset and end a splitter drag, with orientation and limit bounds.
 */
using System.Drawing;

namespace Fennerel.Forms.Docking
{
    internal interface ISplitterDragSource : IDragSource
    {
        void BeginDrag(Rectangle rectSplitter);
        void EndDrag();
        bool IsVertical { get; }
        Rectangle DragLimitBounds { get; }
        void MoveSplitter(int offset);
    }
}
