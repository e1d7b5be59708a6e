using System;
using System.Drawing.Printing;

namespace Fennerel.Forms.Drawing
{
    /// <summary>
    /// 打印起止事件参数：打印的页码范围和打印方式（打印机或预览）
    /// </summary>
    public class PrintArgs : EventArgs
    {
        private int _StartPage;
        private int _EndPage;
        private PrintAction _PrintAction;

        /// <summary>
        /// Values are stored as given; nothing checks that StartPage does not come after EndPage.
        /// </summary>
        public PrintArgs(int startPage, int endPage, PrintAction action)
        {
            _StartPage = startPage;
            _EndPage = endPage;
            _PrintAction = action;
        }

        public int StartPage
        {
            get { return _StartPage; }
        }

        public int EndPage
        {
            get { return _EndPage; }
        }

        public PrintAction PrintAction
        {
            get { return _PrintAction; }
        }
    }
}
