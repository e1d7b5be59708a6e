using System;
using System.Drawing.Printing;

namespace Fennerel.Forms.Drawing
{
    /// <summary>
    /// 打印页事件参数：页面的绘图对象和页面设置；HasMorePages由打印者设置，说明是否还有下一页
    /// </summary>
    public class PrintPageArgs : EventArgs
    {
        private DrawGraphics _DrawGraphics;
        private PageSettings _PageSettings;
        private bool _HasMorePages;

        /// <summary>
        /// HasMorePages starts false, so a handler that leaves it alone reports no next page.
        /// </summary>
        public PrintPageArgs(DrawGraphics graphics, PageSettings pageSettings)
        {
            _DrawGraphics = graphics;
            // The page settings are held by reference, not copied.
            _PageSettings = pageSettings;
        }

        public DrawGraphics DrawGraphics
        {
            get { return _DrawGraphics; }
        }

        public PageSettings PageSettings
        {
            get { return _PageSettings; }
        }

        public bool HasMorePages
        {
            get { return _HasMorePages; }
            set { _HasMorePages = value; }
        }
    }
}
