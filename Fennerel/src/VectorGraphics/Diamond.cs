using System;
using System.Drawing;

namespace Fennerel.VectorGraphics
{
    /// <summary>
    /// The rhombus whose corners are the midpoints of the sides of its frame Origin, Side0,
    /// Side1: this[0, 0.5], this[0.5, 1], this[1, 0.5] and this[0.5, 0].
    /// </summary>
    [Serializable]
    public class Diamond : Parallelogram
    {
        public Diamond(RectangleF rectangle)
            : base(new Dot2D(rectangle.X, rectangle.Y), new Vector2D(0, rectangle.Height), new Vector2D(rectangle.Width, 0))
        {
        }

        public override Rectangle ContainRectangle
        {
            get { return new Rectangle(Origin, Side0, Side1); }
        }

        public override bool Contain(Dot2D dot)
        {
            double a, b;
            Parts(dot, out a, out b);
            return System.Math.Abs(a - 0.5) + System.Math.Abs(b - 0.5) <= 0.5;
        }
    }
}
