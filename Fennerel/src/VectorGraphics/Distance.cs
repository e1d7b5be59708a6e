using System;

namespace Fennerel.VectorGraphics
{
    /// <summary>
    /// How far a dot is from a second object, and which corner (SecondDotNumber, when
    /// DistanceType is DotToDot) and which side (SecondSideNumber) of it is nearest; -1 where
    /// the object has no such numbers.
    /// </summary>
    [Serializable]
    public class Distance
    {
        private double _Length;
        private DistanceType _DistanceType;
        private int _SecondDotNumber;
        private int _SecondSideNumber;

        public Distance(double length, DistanceType distanceType, int secondDotNumber, int secondSideNumber)
        {
            _Length = length;
            _DistanceType = distanceType;
            _SecondDotNumber = secondDotNumber;
            _SecondSideNumber = secondSideNumber;
        }

        public double Length
        {
            get { return _Length; }
        }

        public DistanceType DistanceType
        {
            get { return _DistanceType; }
        }

        public int SecondDotNumber
        {
            get { return _SecondDotNumber; }
        }

        public int SecondSideNumber
        {
            get { return _SecondSideNumber; }
        }
    }
}
