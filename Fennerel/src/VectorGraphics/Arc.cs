using System;

namespace Fennerel.VectorGraphics
{
    /// <summary>
    /// The part of the circle Origin, Radii that runs from StartDot to EndDot in the direction
    /// of growing angle (see Vector2D.Angle). Contain tests the sector it bounds.
    /// </summary>
    [Serializable]
    public class Arc : Circle
    {
        private Dot2D _StartDot;
        private Dot2D _EndDot;

        public Arc(Dot2D origin, double radii, Dot2D startDot, Dot2D endDot)
            : base(origin, radii)
        {
            _StartDot = startDot.Copy();
            _EndDot = endDot.Copy();
        }

        public Dot2D StartDot
        {
            get { return _StartDot; }
            set { _StartDot = value; }
        }

        public Dot2D EndDot
        {
            get { return _EndDot; }
            set { _EndDot = value; }
        }

        public override bool Contain(Dot2D dot)
        {
            Vector2D start = StartDot - Origin;
            return base.Contain(dot) && start.ComputeAngle(dot - Origin) <= start.ComputeAngle(EndDot - Origin);
        }

        internal override void Transform(AffineMap map)
        {
            base.Transform(map);
            map.Apply(StartDot);
            map.Apply(EndDot);
            // A mirror turns the direction round, so the ends swap to keep the same part.
            if (map.Determinant < 0)
            {
                Dot2D dot = StartDot;
                StartDot = EndDot;
                EndDot = dot;
            }
        }
    }
}
