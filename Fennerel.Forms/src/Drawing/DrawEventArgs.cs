using System;

namespace Fennerel.Forms.Drawing
{
    /// <summary>
    /// 绘图事件参数
    /// </summary>
    public class DrawEventArgs : EventArgs
    {
        private DrawGraphics _DrawGraphics;

        /// <summary>
        /// The graphics is stored as passed, null included; handlers draw on it.
        /// </summary>
        public DrawEventArgs(DrawGraphics graphics)
        {
            _DrawGraphics = graphics;
        }

        public DrawGraphics DrawGraphics
        {
            get { return _DrawGraphics; }
        }
    }
}
