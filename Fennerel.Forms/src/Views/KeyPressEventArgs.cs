using System.Windows.Forms;
using Fennerel.Forms.Drawing;

namespace Fennerel.Forms.Views
{
    /// <summary>
    /// 视图字符键事件参数：携带视图的绘图对象、操作信息和由画布设置的光标
    /// </summary>
    public class KeyPressEventArgs : System.Windows.Forms.KeyPressEventArgs
    {
        private DrawGraphics _DrawGraphics;
        private OperateInfo _OperateInfo;
        /// <summary>
        /// Null after construction; only the canvas fills it through the setter.
        /// </summary>
        private Cursor _Cursor;

        /// <summary>
        /// Inside Fennerel.Forms.Views an unqualified KeyPressEventArgs means this class, so the
        /// framework type has to be written in full.
        /// </summary>
        public KeyPressEventArgs(char keyChar, DrawGraphics graphics, OperateInfo info)
            : base(keyChar)
        {
            _DrawGraphics = graphics;
            _OperateInfo = info;
        }

        public DrawGraphics DrawGraphics
        {
            get { return _DrawGraphics; }
        }

        public OperateInfo OperateInfo
        {
            get { return _OperateInfo; }
        }

        public Cursor Cursor
        {
            get { return _Cursor; }
            set { _Cursor = value; }
        }
    }
}
