using System;

namespace Fennerel.VectorGraphics
{
    /// <summary>
    /// The triangle Vertex, DotOne, DotTwo; DotOne-DotTwo is its base. Its frame is the smallest
    /// one about the three corners with Side1 along the base, from DotOne towards DotTwo.
    /// </summary>
    [Serializable]
    public abstract class Triangle : Graph
    {
        private Dot2D _Vertex;
        private Dot2D _DotOne;
        private Dot2D _DotTwo;

        protected Triangle(Dot2D vertex, Dot2D dotOne, Dot2D dotTwo)
        {
            // Copies, so the caller's dots can change later without moving the triangle.
            _Vertex = vertex.Copy();
            _DotOne = dotOne.Copy();
            _DotTwo = dotTwo.Copy();
        }

        public Dot2D Vertex
        {
            get { return _Vertex; }
            // The setters store the given dot without copying, so the caller and the triangle then
            // share it.
            set { _Vertex = value; }
        }

        public Dot2D DotOne
        {
            get { return _DotOne; }
            set { _DotOne = value; }
        }

        public Dot2D DotTwo
        {
            get { return _DotTwo; }
            set { _DotTwo = value; }
        }

        public override Rectangle ContainRectangle
        {
            // The frame is aligned with the base direction, DotTwo - DotOne, not with the axes.
            get { return FrameAlong(new Dot2D[] { Vertex, DotOne, DotTwo }, DotTwo - DotOne); }
        }

        public override bool Contain(Dot2D dot)
        {
            // Each value gives the side of one edge that the dot lies on. The dot is inside when
            // all three share a sign, whichever way the corners wind. Zero counts as on the edge,
            // and so as inside. Example: Vertex (0,0), DotOne (1,0), DotTwo (0,1), dot (0.2,0.2)
            // give 0.2, 0.6 and 0.2, so the dot is contained.
            double c0 = Cross(DotOne - Vertex, dot - Vertex);
            double c1 = Cross(DotTwo - DotOne, dot - DotOne);
            double c2 = Cross(Vertex - DotTwo, dot - DotTwo);
            return (c0 >= 0 && c1 >= 0 && c2 >= 0) || (c0 <= 0 && c1 <= 0 && c2 <= 0);
        }

        /// <summary>
        /// The z part of the 3D cross product: positive when vector1 turns one way from vector0,
        /// negative the other way, zero when they are parallel.
        /// </summary>
        private static double Cross(Vector2D vector0, Vector2D vector1)
        {
            return vector0.X * vector1.Y - vector0.Y * vector1.X;
        }

        internal override void Transform(AffineMap map)
        {
            // Nothing is stored back, so the corners move only as far as Apply changes the dots it
            // is given.
            map.Apply(Vertex);
            map.Apply(DotOne);
            map.Apply(DotTwo);
        }
    }
}
