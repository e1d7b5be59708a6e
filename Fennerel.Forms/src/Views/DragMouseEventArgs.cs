using System.Drawing;
using System.Windows.Forms;
using Fennerel.Forms.Drawing;

namespace Fennerel.Forms.Views
{
    /// <summary>
    /// 视图拖放事件参数：X、Y为视图的客户坐标；携带视图的绘图对象、操作信息、由画布设置的光标，以及该点的世界坐标
    /// </summary>
    public class DragMouseEventArgs : DragEventArgs
    {
        private DrawGraphics _DrawGraphics;
        private OperateInfo _OperateInfo;
        /// <summary>
        /// Null after construction; only the canvas sets it through the setter.
        /// </summary>
        private Cursor _Cursor;

        public DragMouseEventArgs(IDataObject data, int keyState, int x, int y, DragDropEffects allowedEffect, DragDropEffects effect, DrawGraphics graphics, OperateInfo info)
            : base(data, keyState, x, y, allowedEffect, effect)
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
        /// The drag point in world units through the transform the graphics holds when read.
        /// </summary>
        public PointF GSPoint
        {
            get
            {
                PointF point = new PointF(this.X, this.Y);
                // Converts with the transform the graphics holds at the moment of the read, so
                // reading before and after that transform changes gives different points;
                // DrawGraphics must not be null here.
                GraphicsTransform.DeviceToWorld(this.DrawGraphics.Graphics, ref point);
                return point;
            }
        }
    }
}
