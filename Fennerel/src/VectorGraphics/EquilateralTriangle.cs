using System;
using System.Drawing;

namespace Fennerel.VectorGraphics
{
    /// <summary>
    /// Made from a RectangleF: the base is its width, from DotOne at the left to DotTwo at the
    /// right, and Vertex stands above the middle of the base at the top edge; the height is the
    /// width times √3/2, whatever the rectangle's height.
    /// </summary>
    [Serializable]
    public class EquilateralTriangle : Triangle
    {
        public EquilateralTriangle(RectangleF rectangle)
            : base(new Dot2D(rectangle.X + rectangle.Width * 0.5, rectangle.Y),
                   new Dot2D(rectangle.X, rectangle.Y + rectangle.Width * System.Math.Sqrt(3) * 0.5),
                   new Dot2D(rectangle.Right, rectangle.Y + rectangle.Width * System.Math.Sqrt(3) * 0.5))
        {
        }
    }
}
