/*
 * Four document style values, numbered 0 through 3 in declaration order.
 */
using System.Reflection;
using System.Windows.Forms;
using System.Security.Permissions;
using Fennerel.Forms.Docking.Win32;
using Fennerel.Comment;

namespace Fennerel.Forms.Docking
{
    [Obfuscation(Exclude=true)]
    public enum DocumentStyle
    {
        DockingMdi,
        DockingWindow,
        DockingSdi,
        SystemMdi,
    }
}
