/*
 * Win32 GetWindowLong indexes for the style and extended style.
 */
namespace Fennerel.Forms.Docking.Win32
{
    internal enum GetWindowLongIndex
    {
        GWL_STYLE = -16,
        GWL_EXSTYLE = -20
    }
}
