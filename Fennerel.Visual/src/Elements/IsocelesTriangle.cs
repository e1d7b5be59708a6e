using System;
using System.Drawing;

namespace Fennerel.Visual.Elements
{
    /// <summary>
    /// 等腰三角形图形，其 Graph 为 IsocelesTriangle；FilletRadius 给出圆角。
    /// </summary>
    [Serializable]
    public class IsocelesTriangle : PolygonShape
    {
        public IsocelesTriangle(PointF location, bool b_create)
            : base(location, b_create, frame => new Fennerel.VectorGraphics.IsocelesTriangle(frame))
        {
        }

        public IsocelesTriangle()
            : base(frame => new Fennerel.VectorGraphics.IsocelesTriangle(frame))
        {
        }

        protected override PointF[] Vertices
        {
            get
            {
                Fennerel.VectorGraphics.Triangle triangle = Graph as Fennerel.VectorGraphics.Triangle;
                // This uses the same vertex order as EquilateralTriangle. Zoom is not overridden,
                // so both zoom factors reach the base unchanged.
                return triangle == null ? null : new PointF[] { triangle.Vertex, triangle.DotOne, triangle.DotTwo };
            }
        }
    }
}
