using System;

namespace Fennerel.VectorGraphics
{
    /// <summary>
    /// The ellipse about Origin whose LongAxesRadii half-axis points at Angle radians and whose
    /// ShortAxesRadii half-axis points a quarter turn further. Its frame is turned with it:
    /// Side1 is the long axis, Side0 the short one.
    /// </summary>
    [Serializable]
    public class Ellipse : Graph
    {
        private Dot2D _Origin;
        private double _LongAxesRadii;
        private double _ShortAxesRadii;
        private double _Angle;

        public Ellipse(Dot2D origin, double longAxesRadii, double shortAxesRadii)
        {
            _Origin = origin.Copy();
            _LongAxesRadii = longAxesRadii;
            _ShortAxesRadii = shortAxesRadii;
        }

        public Dot2D Origin
        {
            get { return _Origin; }
            set { _Origin = value; }
        }

        public double LongAxesRadii
        {
            get { return _LongAxesRadii; }
            set { _LongAxesRadii = value; }
        }

        public double ShortAxesRadii
        {
            get { return _ShortAxesRadii; }
            set { _ShortAxesRadii = value; }
        }

        public double Angle
        {
            get { return _Angle; }
            set { _Angle = value; }
        }

        /// <summary>The long half-axis as a vector.</summary>
        protected Vector2D LongAxes
        {
            get { return new Vector2D(LongAxesRadii * System.Math.Cos(Angle), LongAxesRadii * System.Math.Sin(Angle)); }
        }

        /// <summary>The short half-axis as a vector.</summary>
        protected Vector2D ShortAxes
        {
            get { return new Vector2D(-ShortAxesRadii * System.Math.Sin(Angle), ShortAxesRadii * System.Math.Cos(Angle)); }
        }

        public override Rectangle ContainRectangle
        {
            get { return new Rectangle(Origin - LongAxes - ShortAxes, 2 * ShortAxes, 2 * LongAxes); }
        }

        public override bool Contain(Dot2D dot)
        {
            Vector2D d = dot - Origin;
            Vector2D l = LongAxes;
            Vector2D s = ShortAxes;
            double x = (d ^ l) / (l ^ l);
            double y = (d ^ s) / (s ^ s);
            return x * x + y * y <= 1;
        }

        /// <summary>
        /// The half-axes are mapped and the ellipse rebuilt from their images. That is exact for
        /// moves, turns, zooms along an axis and mirrors; a shear keeps the lengths and direction
        /// of the mapped half-axes.
        /// </summary>
        internal override void Transform(AffineMap map)
        {
            Vector2D l = LongAxes;
            Vector2D s = ShortAxes;
            map.Apply(Origin);
            map.Apply(l);
            map.Apply(s);
            LongAxesRadii = l.Length;
            ShortAxesRadii = s.Length;
            Angle = l.Angle;
        }
    }
}
