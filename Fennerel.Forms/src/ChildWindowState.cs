/*
 * Flag values and User32 imports for finding the child window at a point; flags combine bitwise,
 * so CWP_SKIPINVISIBLE | CWP_SKIPDISABLE is 3, while CWP_ALL skips nothing.
 */
using System;
using System.Runtime.InteropServices;

namespace Fennerel.Forms
{
    internal enum ChildWindowState
    {
        CWP_ALL = 0x0000,
        CWP_SKIPINVISIBLE = 0x0001,              //跳过不可视子窗体 
        CWP_SKIPDISABLE = 0x0002,                //跳过不可用子窗体 
        CWP_SKIPTRABSPARENT = 0x0004             //跳过透明子窗体 
    }

    internal static class NativeMethods
    {
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr GetDesktopWindow();
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr ChildWindowFromPointEx(IntPtr h_wnd, System.Drawing.Point pt, ChildWindowState n_flags);
    }
}
