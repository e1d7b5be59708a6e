/*
 * Pairs a width and a height as doubles that LengthSizeUnitConverter shows in the current length
 * unit, treating the stored numbers as millimetres. Equals compares both dimensions, and the
 * operators delegate to it.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using Fennerel.Comment;

namespace Fennerel.Measurement
{
    [Serializable]
    [Obfuscation(Exclude = true)]
    [TypeConverter(typeof(LengthSizeUnitConverter))]
    public struct LengthSize
    {
        /// <summary>
        /// [Serializable] writes these fields by name, so renaming them changes the serialized
        /// form.
        /// </summary>
        double _Width;
        double _Height;

        /// <summary>
        /// LengthUnit("Millimeter") is the unit the converters convert from. Changing it changes
        /// how every stored size is displayed without touching the stored numbers.
        /// </summary>
        [DescriptionByCulture("LengthSize_Width_DescriptionByCulture", ClassName = "Fennerel.Properties.Resources,Fennerel")]
        [DisplayNameByCulture("LengthSize_Width_DisplayNameByCulture", ClassName = "Fennerel.Properties.Resources,Fennerel")]
        [LengthUnit("Millimeter")]
        [TypeConverter(typeof(Fennerel.Measurement.DoubleLengthUnitConverter))]
        public double Width
        {
            get
            {
                return _Width;
            }
            set
            {
                _Width = value;
            }
        }

        [DescriptionByCulture("LengthSize_Height_DescriptionByCulture", ClassName = "Fennerel.Properties.Resources,Fennerel")]
        [DisplayNameByCulture("LengthSize_Height_DisplayNameByCulture", ClassName = "Fennerel.Properties.Resources,Fennerel")]
        [LengthUnit("Millimeter")]
        [TypeConverter(typeof(Fennerel.Measurement.DoubleLengthUnitConverter))]
        public double Height
        {
            get
            {
                return _Height;
            }
            set
            {
                _Height = value;
            }
        }

        /// <summary>
        /// Nothing limits w or h; zero or negative sizes are stored as given.
        /// </summary>
        public LengthSize(double w,double h)
        {
            _Width = w;
            _Height = h;
        }

        public static bool operator==(LengthSize s1, LengthSize s2)
        {
            return object.Equals(s1, s2);
        }

        public static bool operator !=(LengthSize s1, LengthSize s2)
        {
            return !object.Equals(s1, s2);
        }

        public override bool Equals(object obj)
        {
            if(obj is LengthSize)
            {
                LengthSize s = (LengthSize)obj;

                // object.Equals on boxed doubles uses double.Equals, so NaN dimensions compare
                // equal.
                return object.Equals(Width, s.Width) && object.Equals(Height, s.Height);
            }

            return false;
        }

        public override int GetHashCode()
        {
            // Swapped dimensions hash alike: 10 by 20 and 20 by 10 give one hash code.
            return this.Width.GetHashCode() ^ this.Height.GetHashCode();
        }
    }
}
