using System.Drawing;
using System.Windows.Forms;
using Fennerel.Forms.Drawing;

namespace Fennerel.Forms.Views
{
    /// <summary>
    /// 视图鼠标事件参数：携带视图的绘图对象（含视图变换）、操作信息、由画布设置的光标，以及鼠标点的世界坐标
    /// </summary>
    public class MouseEventArgs : System.Windows.Forms.MouseEventArgs
    {
        private DrawGraphics _DrawGraphics;
        private OperateInfo _OperateInfo;
        private Cursor _Cursor;

        public MouseEventArgs(MouseButtons button, int clicks, int x, int y, int delta, DrawGraphics graphics, OperateInfo info)
            : base(button, clicks, x, y, delta)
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

        /// <summary>
        /// The mouse point in world units through the transform the graphics holds when read, so
        /// a canvas that adds its own transform reads the point in its own units.
        /// </summary>
        public PointF GSPoint
        {
            get
            {
                PointF point = new PointF(this.X, this.Y);
                GraphicsTransform.DeviceToWorld(this.DrawGraphics.Graphics, ref point);
                return point;
            }
        }
    }
}
