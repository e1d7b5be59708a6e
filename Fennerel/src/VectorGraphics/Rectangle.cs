using System;
using System.Drawing;

namespace Fennerel.VectorGraphics
{
    /// <summary>
    /// A frame made from a RectangleF has Origin at its top left, Side0 = (0, Height) down its
    /// left side and Side1 = (Width, 0) along its top.
    /// </summary>
    [Serializable]
    public class Rectangle : Parallelogram
    {
        public Rectangle(RectangleF rectangle)
            : base(new Dot2D(rectangle.X, rectangle.Y), new Vector2D(0, rectangle.Height), new Vector2D(rectangle.Width, 0))
        {
        }

        public Rectangle(Dot2D origin, Vector2D side0, Vector2D side1)
            : base(origin, side0, side1)
        {
        }

        public override Rectangle ContainRectangle
        {
            get { return this; }
        }
    }
}
