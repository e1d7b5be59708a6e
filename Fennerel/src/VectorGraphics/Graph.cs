using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Fennerel.VectorGraphics
{
    /// <summary>
    /// A shape of the plane. Every change of place or form is an affine map about a fixed dot;
    /// each shape applies it to the dots and vectors it is made of, in place.
    /// </summary>
    [Serializable]
    public abstract class Graph
    {
        public abstract bool Contain(Dot2D dot);

        /// <summary>
        /// The frame the shape sits in, turned with the shape: Side1 runs along its width (its
        /// angle is the shape's angle), Side0 along its height, and Origin is the corner both
        /// start from (top left for an unturned shape). Null when the shape has no frame.
        /// </summary>
        public abstract Rectangle ContainRectangle { get; }

        /// <summary>The dots the user drags one by one; none unless a shape says otherwise.</summary>
        public virtual ReadOnlyCollection<Dot2D> ControlDots
        {
            get { return new ReadOnlyCollection<Dot2D>(new Dot2D[0]); }
        }

        public void Move(Vector2D vector)
        {
            Transform(new AffineMap(1, 0, 0, 1, vector.X, vector.Y));
        }

        /// <summary>Turns the shape about dot by angle radians (see Vector2D.Angle).</summary>
        public void Rotate(Dot2D dot, double angle)
        {
            double cos = System.Math.Cos(angle);
            double sin = System.Math.Sin(angle);
            Transform(AffineMap.About(dot, cos, -sin, sin, cos));
        }

        /// <summary>Scales the shape by multiple in every direction, dot staying put.</summary>
        public void Zoom(Dot2D dot, double multiple)
        {
            Transform(AffineMap.About(dot, multiple, 0, 0, multiple));
        }

        /// <summary>
        /// Scales the shape by multiple along vector only, dot staying put: each dot moves along
        /// vector, its distance from the line through dot across vector multiplied.
        /// </summary>
        public void Zoom(Dot2D dot, double multiple, Vector2D vector)
        {
            double length = vector.Length;
            double x = vector.X / length;
            double y = vector.Y / length;
            double k = multiple - 1;
            Transform(AffineMap.About(dot, 1 + k * x * x, k * x * y, k * x * y, 1 + k * y * y));
        }

        /// <summary>Reflects the shape in the line through dot along vector.</summary>
        public void Mirror(Dot2D dot, Vector2D vector)
        {
            double length = vector.Length;
            double x = vector.X / length;
            double y = vector.Y / length;
            Transform(AffineMap.About(dot, 2 * x * x - 1, 2 * x * y, 2 * x * y, 2 * y * y - 1));
        }

        /// <summary>
        /// Shears the shape by angle radians: each dot slides along vector by its distance from
        /// dot measured along normal, times tan(angle).
        /// </summary>
        public void Shear(Dot2D dot, Vector2D normal, Vector2D vector, double angle)
        {
            double nl = normal.Length;
            double vl = vector.Length;
            double t = System.Math.Tan(angle);
            double nx = normal.X / nl;
            double ny = normal.Y / nl;
            double vx = vector.X / vl;
            double vy = vector.Y / vl;
            Transform(AffineMap.About(dot, 1 + t * vx * nx, t * vx * ny, t * vy * nx, 1 + t * vy * ny));
        }

        internal abstract void Transform(AffineMap map);

        /// <summary>
        /// Even-odd test: a ray from the dot along X crosses the border of the polygon through
        /// dots an odd number of times.
        /// </summary>
        internal static bool PolygonContain(IList<Dot2D> dots, Dot2D dot)
        {
            bool inside = false;
            for (int i = 0, j = dots.Count - 1; i < dots.Count; j = i++)
            {
                if ((dots[i].Y > dot.Y) != (dots[j].Y > dot.Y)
                    && dot.X < (dots[j].X - dots[i].X) * (dot.Y - dots[i].Y) / (dots[j].Y - dots[i].Y) + dots[i].X)
                {
                    inside = !inside;
                }
            }
            return inside;
        }

        /// <summary>
        /// The smallest frame about dots whose Side1 runs along direction and whose Side0 runs a
        /// quarter turn further; null for no dots.
        /// </summary>
        internal static Rectangle FrameAlong(IList<Dot2D> dots, Vector2D direction)
        {
            if (dots.Count == 0)
            {
                return null;
            }
            Vector2D u = direction / direction.Length;
            Vector2D v = new Vector2D(-u.Y, u.X);
            double min1 = double.MaxValue, max1 = double.MinValue, min0 = double.MaxValue, max0 = double.MinValue;
            foreach (Dot2D dot in dots)
            {
                Vector2D d = new Vector2D(dot.X, dot.Y);
                min1 = System.Math.Min(min1, d ^ u);
                max1 = System.Math.Max(max1, d ^ u);
                min0 = System.Math.Min(min0, d ^ v);
                max0 = System.Math.Max(max0, d ^ v);
            }
            return new Rectangle(new Dot2D(0, 0) + min1 * u + min0 * v, (max0 - min0) * v, (max1 - min1) * u);
        }
    }

    /// <summary>
    /// p -> M p + d. Its numbers are taken from the arguments before any dot of the shape moves,
    /// so a fixed dot or vector that is itself part of the shape does not shift under the map.
    /// </summary>
    internal struct AffineMap
    {
        private readonly double m11, m12, m21, m22, dx, dy;

        public AffineMap(double m11, double m12, double m21, double m22, double dx, double dy)
        {
            this.m11 = m11;
            this.m12 = m12;
            this.m21 = m21;
            this.m22 = m22;
            this.dx = dx;
            this.dy = dy;
        }

        /// <summary>The linear part M applied about dot, which stays where it is.</summary>
        public static AffineMap About(Dot2D dot, double m11, double m12, double m21, double m22)
        {
            return new AffineMap(m11, m12, m21, m22,
                dot.X - (m11 * dot.X + m12 * dot.Y), dot.Y - (m21 * dot.X + m22 * dot.Y));
        }

        /// <summary>Negative when the map mirrors.</summary>
        public double Determinant
        {
            get { return m11 * m22 - m12 * m21; }
        }

        public void Apply(Dot2D dot)
        {
            double x = dot.X;
            double y = dot.Y;
            dot.X = m11 * x + m12 * y + dx;
            dot.Y = m21 * x + m22 * y + dy;
        }

        public void Apply(Vector2D vector)
        {
            double x = vector.X;
            double y = vector.Y;
            vector.X = m11 * x + m12 * y;
            vector.Y = m21 * x + m22 * y;
        }
    }
}
