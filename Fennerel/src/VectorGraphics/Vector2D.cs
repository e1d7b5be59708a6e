using System;

namespace Fennerel.VectorGraphics
{
    /// <summary>
    /// A displacement of the plane. Angles are in radians, measured from the X axis towards the
    /// Y axis (clockwise on a screen whose Y runs down, as GDI+ measures them), in [0, 2π).
    /// </summary>
    [Serializable]
    public class Vector2D
    {
        private double _X;
        private double _Y;

        public Vector2D(double x, double y)
        {
            _X = x;
            _Y = y;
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

        /// <summary>Setting the length keeps the direction; an empty vector is laid along X.</summary>
        public double Length
        {
            get { return System.Math.Sqrt(X * X + Y * Y); }
            set
            {
                double length = Length;
                if (length == 0)
                {
                    X = value;
                    Y = 0;
                }
                else
                {
                    X = X * value / length;
                    Y = Y * value / length;
                }
            }
        }

        /// <summary>Setting the angle keeps the length.</summary>
        public double Angle
        {
            get { return Normalize(System.Math.Atan2(Y, X)); }
            set
            {
                double length = Length;
                X = length * System.Math.Cos(value);
                Y = length * System.Math.Sin(value);
            }
        }

        public bool IsEmpty
        {
            get { return X == 0 && Y == 0; }
        }

        /// <summary>
        /// The angle that turns this vector onto the given one, in [0, 2π): (0,1) seen from (1,0)
        /// is π/2, (1,0) seen from (0,1) is 3π/2.
        /// </summary>
        public double ComputeAngle(Vector2D vector)
        {
            return Normalize(vector.Angle - Angle);
        }

        public Vector2D Copy()
        {
            return new Vector2D(X, Y);
        }

        internal static double Normalize(double angle)
        {
            angle = angle % (2 * System.Math.PI);
            if (angle < 0)
            {
                angle += 2 * System.Math.PI;
            }
            // A tiny negative remainder can round up to exactly 2π.
            if (angle >= 2 * System.Math.PI)
            {
                angle = 0;
            }
            return angle;
        }

        public static Vector2D operator +(Vector2D vector0, Vector2D vector1)
        {
            return new Vector2D(vector0.X + vector1.X, vector0.Y + vector1.Y);
        }

        public static Vector2D operator -(Vector2D vector0, Vector2D vector1)
        {
            return new Vector2D(vector0.X - vector1.X, vector0.Y - vector1.Y);
        }

        public static Vector2D operator *(double multiple, Vector2D vector)
        {
            return new Vector2D(multiple * vector.X, multiple * vector.Y);
        }

        public static Vector2D operator *(Vector2D vector, double multiple)
        {
            return new Vector2D(multiple * vector.X, multiple * vector.Y);
        }

        public static Vector2D operator /(Vector2D vector, double divisor)
        {
            return new Vector2D(vector.X / divisor, vector.Y / divisor);
        }

        /// <summary>The dot (scalar) product.</summary>
        public static double operator ^(Vector2D vector0, Vector2D vector1)
        {
            return vector0.X * vector1.X + vector0.Y * vector1.Y;
        }

        public override string ToString()
        {
            return "<" + X + ", " + Y + ">";
        }
    }
}
