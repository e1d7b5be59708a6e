using System;

namespace Fennerel.VectorGraphics
{
    /// <summary>How far a dot is from a section.</summary>
    [Serializable]
    public class SectionIntersectInfo
    {
        private double _Length;

        public SectionIntersectInfo(double length)
        {
            _Length = length;
        }

        public double Length
        {
            get { return _Length; }
        }
    }
}
