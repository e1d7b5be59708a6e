using System;
using System.Collections.ObjectModel;

namespace Fennerel.VectorGraphics
{
    /// <summary>
    /// The polygon of SideCount corners set round its ellipse at equal steps of the ellipse's
    /// parameter, the first one at the end of the short half-axis that points against Side0 (the
    /// top corner of an unturned polygon). With equal radii it is the regular polygon.
    /// </summary>
    [Serializable]
    public class InerraticPolygon : Ellipse
    {
        private int _SideCount;

        public InerraticPolygon(Dot2D origin, double longAxesRadii, double shortAxesRadii, int sideCount)
            : base(origin, longAxesRadii, shortAxesRadii)
        {
            _SideCount = sideCount;
        }

        public int SideCount
        {
            get { return _SideCount; }
            set { _SideCount = value; }
        }

        /// <summary>The corners in order, worked out afresh on each read.</summary>
        public ReadOnlyCollection<Dot2D> VertexDots
        {
            get
            {
                Dot2D[] dots = new Dot2D[SideCount];
                Vector2D l = LongAxes;
                Vector2D s = ShortAxes;
                for (int i = 0; i < SideCount; i++)
                {
                    double t = 2 * System.Math.PI * i / SideCount - System.Math.PI / 2;
                    dots[i] = Origin + System.Math.Cos(t) * l + System.Math.Sin(t) * s;
                }
                return new ReadOnlyCollection<Dot2D>(dots);
            }
        }

        public override bool Contain(Dot2D dot)
        {
            return PolygonContain(VertexDots, dot);
        }
    }
}
