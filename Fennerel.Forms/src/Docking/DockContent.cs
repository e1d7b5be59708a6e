/*
 * Delegate that builds an IDockContent from a persist string.
 */
using System.Windows.Forms;

namespace Fennerel.Forms.Docking
{
    public delegate IDockContent DeserializeDockContent(string persistString);
}
