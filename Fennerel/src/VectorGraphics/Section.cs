using System;
using System.Collections.ObjectModel;

namespace Fennerel.VectorGraphics
{
    /// <summary>
    /// The straight line from StartDot to EndDot. Its two ends are its control dots (1 and 2 in
    /// the handles' 1-based numbering). It has no frame.
    /// </summary>
    [Serializable]
    public class Section : Graph
    {
        private Dot2D _StartDot;
        private Dot2D _EndDot;

        public Section(Dot2D startDot, Dot2D endDot)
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

        /// <summary>The dot the line starts from, StartDot.</summary>
        public Dot2D Origin
        {
            get { return StartDot; }
        }

        public override Rectangle ContainRectangle
        {
            get { return null; }
        }

        public override ReadOnlyCollection<Dot2D> ControlDots
        {
            get { return new ReadOnlyCollection<Dot2D>(new Dot2D[] { StartDot, EndDot }); }
        }

        public override bool Contain(Dot2D dot)
        {
            return Measure2D.DotToSection(dot, this).Length < 0.0000000001;
        }

        internal override void Transform(AffineMap map)
        {
            map.Apply(StartDot);
            map.Apply(EndDot);
        }
    }
}
