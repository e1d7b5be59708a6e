using System;
using System.Drawing;

namespace Fennerel.Visual.Elements
{
    /// <summary>
    /// 矩形图形，其 Graph 为 Rectangle；FilletRadius 给出圆角。
    /// </summary>
    [Serializable]
    public class Rectangle : PolygonShape
    {
        public Rectangle(PointF location, bool b_create)
            : base(location, b_create, frame => new Fennerel.VectorGraphics.Rectangle(frame))
        {
        }

        public Rectangle()
            : base(frame => new Fennerel.VectorGraphics.Rectangle(frame))
        {
        }

        /// <summary>
        /// The corners go round the edge in the order Origin, One, Three, Two, as in Text.
        /// </summary>
        protected override PointF[] Vertices
        {
            get
            {
                Fennerel.VectorGraphics.Rectangle rect = Graph as Fennerel.VectorGraphics.Rectangle;
                return rect == null ? null : new PointF[] { rect.Origin, rect.DotOne, rect.DotThree, rect.DotTwo };
            }
        }
    }
}
