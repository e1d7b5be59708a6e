using System;

namespace Fennerel.VectorGraphics
{
    /// <summary>
    /// The disc about Origin. Its frame is the square around it, unturned. A map that would
    /// stretch it keeps it round, with the radius scaled by the square root of the map's area
    /// factor (|multiple| for a zoom, unchanged for a turn or mirror).
    /// </summary>
    [Serializable]
    public class Circle : Graph
    {
        private Dot2D _Origin;
        private double _Radii;

        public Circle(Dot2D origin, double radii)
        {
            _Origin = origin.Copy();
            _Radii = radii;
        }

        public Dot2D Origin
        {
            get { return _Origin; }
            set { _Origin = value; }
        }

        public double Radii
        {
            get { return _Radii; }
            set { _Radii = value; }
        }

        public override Rectangle ContainRectangle
        {
            get { return new Rectangle(new Dot2D(Origin.X - Radii, Origin.Y - Radii), new Vector2D(0, 2 * Radii), new Vector2D(2 * Radii, 0)); }
        }

        public override bool Contain(Dot2D dot)
        {
            return (dot - Origin).Length <= Radii;
        }

        internal override void Transform(AffineMap map)
        {
            map.Apply(Origin);
            Radii *= System.Math.Sqrt(System.Math.Abs(map.Determinant));
        }
    }
}
