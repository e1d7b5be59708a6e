/*
 * Stores an X, Y position as two doubles that LengthPointUnitConverter reads as millimetres and
 * shows in the current unit. Equals and both operators compare the two coordinates.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using Fennerel.Comment;

namespace Fennerel.Measurement
{
    [Serializable]
    [Obfuscation(Exclude=true)]
    [TypeConverter(typeof(LengthPointUnitConverter))]
    public struct LengthPoint
    {
        /// <summary>
        /// [Serializable] writes _X and _Y by field name, so renaming them changes the serialized
        /// form.
        /// </summary>
        double _X;
        double _Y;

        /// <summary>
        /// LengthUnit("Millimeter") names the unit the converters assume the stored X is in; Y
        /// carries the same attribute.
        /// </summary>
        [DescriptionByCulture("LengthPoint_X_DescriptionByCulture", ClassName = "Fennerel.Properties.Resources,Fennerel")]
        [LengthUnit("Millimeter")]
        [TypeConverter(typeof(Fennerel.Measurement.DoubleLengthUnitConverter))]
        public double X
        {
            get
            {
                return _X;
            }
            set
            {
                _X = value;
            }
        }

        [DescriptionByCulture("LengthPoint_Y_DescriptionByCulture", ClassName = "Fennerel.Properties.Resources,Fennerel")]
        [LengthUnit("Millimeter")]
        [TypeConverter(typeof(Fennerel.Measurement.DoubleLengthUnitConverter))]
        public double Y
        {
            get
            {
                return _Y;
            }
            set
            {
                _Y = value;
            }
        }

        public LengthPoint(double x,double y)
        {
            _X = x;
            _Y = y;
        }

        public static bool operator==(LengthPoint p1, LengthPoint p2)
        {
            return object.Equals(p1, p2);
        }

        public static bool operator !=(LengthPoint p1, LengthPoint p2)
        {
            return !object.Equals(p1, p2);
        }

        public override bool Equals(object obj)
        {
            if(obj is LengthPoint)
            {
                LengthPoint p = (LengthPoint)obj;

                // object.Equals on the boxed doubles calls double.Equals, so two NaN coordinates
                // count as equal here, unlike a plain == comparison.
                return object.Equals(X,p.X) && object.Equals(Y,p.Y);
            }

            return false;
        }

        public override int GetHashCode()
        {
            // XOR ignores which coordinate holds which number, so (1, 2) and (2, 1) hash alike
            // without being Equal.
            return this.X.GetHashCode() ^ this.Y.GetHashCode();
        }
    }
}
