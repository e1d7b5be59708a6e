using System;
using System.Drawing;

namespace Fennerel.VectorGraphics
{
    /// <summary>
    /// Made from a RectangleF: Vertex at the top left, DotOne at the bottom left (the right
    /// angle) and DotTwo at the bottom right.
    /// </summary>
    [Serializable]
    public class RightAngledTriangle : Triangle
    {
        public RightAngledTriangle(RectangleF rectangle)
            : base(new Dot2D(rectangle.X, rectangle.Y), new Dot2D(rectangle.X, rectangle.Bottom), new Dot2D(rectangle.Right, rectangle.Bottom))
        {
        }
    }
}
