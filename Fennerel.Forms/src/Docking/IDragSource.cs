/*
 * Gives a drag operation the Control it acts on.
 */
using System.Windows.Forms;

namespace Fennerel.Forms.Docking
{
    internal interface IDragSource
    {
        Control DragControl { get; }
    }
}
