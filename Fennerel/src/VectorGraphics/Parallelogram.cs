using System;

namespace Fennerel.VectorGraphics
{
    /// <summary>
    /// The four-sided frame Origin, Side0, Side1. Its corners are numbered 0 Origin,
    /// 1 DotOne = Origin + Side0, 2 DotTwo = Origin + Side1, 3 DotThree = Origin + Side0 + Side1;
    /// its sides 0 Origin-DotOne, 1 Origin-DotTwo, 2 DotTwo-DotThree, 3 DotOne-DotThree.
    /// Origin, Side0 and Side1 are the shape's own objects: changing them changes the shape.
    /// </summary>
    [Serializable]
    public abstract class Parallelogram : Graph
    {
        private Dot2D _Origin;
        private Vector2D _Side0;
        private Vector2D _Side1;

        protected Parallelogram(Dot2D origin, Vector2D side0, Vector2D side1)
        {
            _Origin = origin.Copy();
            _Side0 = side0.Copy();
            _Side1 = side1.Copy();
        }

        public Dot2D Origin
        {
            get { return _Origin; }
            set { _Origin = value; }
        }

        public Vector2D Side0
        {
            get { return _Side0; }
            set { _Side0 = value; }
        }

        public Vector2D Side1
        {
            get { return _Side1; }
            set { _Side1 = value; }
        }

        public Dot2D DotOne
        {
            get { return Origin + Side0; }
        }

        public Dot2D DotTwo
        {
            get { return Origin + Side1; }
        }

        public Dot2D DotThree
        {
            get { return Origin + Side0 + Side1; }
        }

        public Dot2D Center
        {
            get { return this[0.5, 0.5]; }
        }

        /// <summary>Origin + side0Part * Side0 + side1Part * Side1.</summary>
        public Dot2D this[double side0Part, double side1Part]
        {
            get { return Origin + side0Part * Side0 + side1Part * Side1; }
        }

        /// <summary>The dot's parts of Side0 and Side1, measured from Origin.</summary>
        internal void Parts(Dot2D dot, out double side0Part, out double side1Part)
        {
            Vector2D d = dot - Origin;
            double cross = Side0.X * Side1.Y - Side0.Y * Side1.X;
            side0Part = (d.X * Side1.Y - d.Y * Side1.X) / cross;
            side1Part = (Side0.X * d.Y - Side0.Y * d.X) / cross;
        }

        public override bool Contain(Dot2D dot)
        {
            double a, b;
            Parts(dot, out a, out b);
            return a >= 0 && a <= 1 && b >= 0 && b <= 1;
        }

        internal override void Transform(AffineMap map)
        {
            map.Apply(Origin);
            map.Apply(Side0);
            map.Apply(Side1);
        }
    }
}
