/*
 * Four side values, Left, Right, Top and Bottom, numbered 0 to 3.
 */
using System.Reflection;

namespace Fennerel.Forms.Docking
{
    [Obfuscation(Exclude = true)]
    public enum DockAlignment
    {
        Left,
        Right,
        Top,
        Bottom
    }
}
