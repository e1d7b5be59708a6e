using System;
using System.Drawing;

namespace Fennerel.VectorGraphics
{
    /// <summary>
    /// A point of the plane. It is a class because callers change X and Y of a dot they hold
    /// (snapping to the precision grid, loading saved geometry), and the shapes hand out their
    /// own dots, so such a change moves the shape.
    /// </summary>
    [Serializable]
    public partial class Dot2D
    {
        private double _X;
        private double _Y;

        public Dot2D(double x, double y)
        {
            _X = x;
            _Y = y;
        }

        public Dot2D(PointF point)
            : this(point.X, point.Y)
        {
        }

        public double X
        {
            get { return _X; }
            set { _X = value; }
        }

        public double Y
        {
            get { return _Y; }
            set { _Y = value; }
        }

        public Dot2D Copy()
        {
            return new Dot2D(X, Y);
        }

        /// <summary>The vector that leads from dot1 to dot0.</summary>
        public static Vector2D operator -(Dot2D dot0, Dot2D dot1)
        {
            return new Vector2D(dot0.X - dot1.X, dot0.Y - dot1.Y);
        }

        public static Dot2D operator +(Dot2D dot, Vector2D vector)
        {
            return new Dot2D(dot.X + vector.X, dot.Y + vector.Y);
        }

        public static Dot2D operator -(Dot2D dot, Vector2D vector)
        {
            return new Dot2D(dot.X - vector.X, dot.Y - vector.Y);
        }

        /// <summary>
        /// Weighted dots summed with + give affine combinations, e.g. 0.5 * a + 0.5 * b is the
        /// midpoint of a and b.
        /// </summary>
        public static Dot2D operator *(double multiple, Dot2D dot)
        {
            return new Dot2D(multiple * dot.X, multiple * dot.Y);
        }

        public static Dot2D operator +(Dot2D dot0, Dot2D dot1)
        {
            return new Dot2D(dot0.X + dot1.X, dot0.Y + dot1.Y);
        }

        public static implicit operator PointF(Dot2D dot)
        {
            return new PointF((float)dot.X, (float)dot.Y);
        }

        public override string ToString()
        {
            return "(" + X + ", " + Y + ")";
        }
    }
}
