using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Fennerel.VectorGraphics
{
    /// <summary>
    /// The curve drawn through VertexDots, open or closed. The vertices are its control dots;
    /// Direction is the way the curve faces, turned and mirrored with it, and its frame is the
    /// smallest one about the vertices with Side1 along Direction.
    /// </summary>
    [Serializable]
    public class Curve : Graph
    {
        private List<Dot2D> _VertexDots = new List<Dot2D>();
        private bool _IsClosed;
        private Vector2D _Direction = new Vector2D(1, 0);

        public Curve()
        {
        }

        /// <summary>The curve's own list: adding, removing or replacing dots changes the curve.</summary>
        public List<Dot2D> VertexDots
        {
            get { return _VertexDots; }
        }

        public bool IsClosed
        {
            get { return _IsClosed; }
            set { _IsClosed = value; }
        }

        public Vector2D Direction
        {
            get { return _Direction; }
        }

        public override ReadOnlyCollection<Dot2D> ControlDots
        {
            get { return VertexDots.AsReadOnly(); }
        }

        public override Rectangle ContainRectangle
        {
            get { return FrameAlong(VertexDots, Direction); }
        }

        /// <summary>A closed curve holds what its vertices enclose, an open one what its frame does.</summary>
        public override bool Contain(Dot2D dot)
        {
            if (IsClosed)
            {
                return PolygonContain(VertexDots, dot);
            }
            Rectangle frame = ContainRectangle;
            return frame != null && frame.Contain(dot);
        }

        internal override void Transform(AffineMap map)
        {
            foreach (Dot2D dot in VertexDots)
            {
                map.Apply(dot);
            }
            map.Apply(Direction);
        }
    }
}
