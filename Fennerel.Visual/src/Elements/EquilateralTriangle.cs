using System;
using System.Drawing;

namespace Fennerel.Visual.Elements
{
    /// <summary>
    /// 等边三角形图形，其 Graph 为 EquilateralTriangle；FilletRadius 给出圆角。
    /// </summary>
    [Serializable]
    public class EquilateralTriangle : PolygonShape
    {
        public EquilateralTriangle(PointF location, bool b_create)
            : base(location, b_create, frame => new Fennerel.VectorGraphics.EquilateralTriangle(frame))
        {
        }

        public EquilateralTriangle()
            : base(frame => new Fennerel.VectorGraphics.EquilateralTriangle(frame))
        {
        }

        protected override PointF[] Vertices
        {
            get
            {
                Fennerel.VectorGraphics.Triangle triangle = Graph as Fennerel.VectorGraphics.Triangle;
                // Vertex comes first, then DotOne and DotTwo, which is the order the outline is
                // drawn in. A Graph that is not a Triangle gives null, and NormalDisplay then
                // skips the outline.
                return triangle == null ? null : new PointF[] { triangle.Vertex, triangle.DotOne, triangle.DotTwo };
            }
        }

        /// <summary>
        /// As Circle: both axes take the factor of larger magnitude, so the sides stay equal.
        /// </summary>
        protected override void Zoom(Fennerel.VectorGraphics.Dot2D dot_q, double s0,
            Fennerel.VectorGraphics.Vector2D vector0, double s1, Fennerel.VectorGraphics.Vector2D vector1)
        {
            // Ties go to s1. For example s0 = -2 and s1 = 1.5 zoom both axes by -2, with the sign
            // kept.
            if (System.Math.Abs(s0) > System.Math.Abs(s1))
                base.Zoom(dot_q, s0, null, -1, null);
            else
                base.Zoom(dot_q, s1, null, -1, null);
        }
    }
}
