using System;
using System.Drawing;

namespace Fennerel.Visual.Elements
{
    /// <summary>
    /// 菱形图形，其 Graph 为 Diamond（外框各边中点为顶点）；FilletRadius 给出圆角。
    /// </summary>
    [Serializable]
    public class Diamond : PolygonShape
    {
        public Diamond(PointF location, bool b_create)
            : base(location, b_create, frame => new Fennerel.VectorGraphics.Diamond(frame))
        {
        }

        public Diamond()
            : base(frame => new Fennerel.VectorGraphics.Diamond(frame))
        {
        }

        /// <summary>
        /// The midpoints of the frame sides: top, left, bottom, right, the same way round as the
        /// corners of Rectangle.
        /// </summary>
        protected override PointF[] Vertices
        {
            get
            {
                Fennerel.VectorGraphics.Diamond diamond = Graph as Fennerel.VectorGraphics.Diamond;
                return diamond == null ? null : new PointF[] { diamond[0, 0.5], diamond[0.5, 0], diamond[1, 0.5], diamond[0.5, 1] };
            }
        }
    }
}
