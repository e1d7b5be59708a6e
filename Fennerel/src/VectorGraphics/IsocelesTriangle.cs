using System;
using System.Drawing;

namespace Fennerel.VectorGraphics
{
    /// <summary>
    /// Made from a RectangleF: Vertex at the middle of the top, DotOne and DotTwo at the bottom
    /// left and right corners.
    /// </summary>
    [Serializable]
    public class IsocelesTriangle : Triangle
    {
        public IsocelesTriangle(RectangleF rectangle)
            : base(new Dot2D(rectangle.X + rectangle.Width * 0.5, rectangle.Y), new Dot2D(rectangle.X, rectangle.Bottom), new Dot2D(rectangle.Right, rectangle.Bottom))
        {
        }
    }
}
