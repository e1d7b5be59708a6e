/*
 * Win32 scroll bar selectors, uint-backed: horizontal, vertical, control, both.
 */
namespace Fennerel.Forms.Docking.Win32
{
    enum ScrollBars : uint
    {
        SB_HORZ = 0,
        SB_VERT = 1,
        SB_CTL = 2,
        SB_BOTH = 3
    }
}
