using System;
using System.Drawing;

namespace Fennerel.Visual.Elements
{
    /// <summary>
    /// 直角三角形图形，其 Graph 为 RightAngledTriangle；FilletRadius 给出圆角。
    /// </summary>
    [Serializable]
    public class RightAngledTriangle : PolygonShape
    {
        /// <summary>
        /// The base class passes the frame to this factory to build the vector graph.
        /// </summary>
        public RightAngledTriangle(PointF location, bool b_create)
            : base(location, b_create, frame => new Fennerel.VectorGraphics.RightAngledTriangle(frame))
        {
        }

        public RightAngledTriangle()
            : base(frame => new Fennerel.VectorGraphics.RightAngledTriangle(frame))
        {
        }

        protected override PointF[] Vertices
        {
            get
            {
                Fennerel.VectorGraphics.Triangle triangle = Graph as Fennerel.VectorGraphics.Triangle;
                // Null when Graph is not a Triangle, so callers must handle a missing vertex list.
                return triangle == null ? null : new PointF[] { triangle.Vertex, triangle.DotOne, triangle.DotTwo };
            }
        }
    }
}
