/*
 * Holds four margin lengths as plain doubles that a property grid shows and edits through
 * LengthMarginsUnitConverter. That converter reads each side's LengthUnit attribute and converts
 * the stored millimetre value into the current display unit. Equality compares all four sides, and
 * the == and != operators route through the Equals override.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using Fennerel.Comment;

namespace Fennerel.Measurement
{
    [Serializable]
    [Obfuscation(Exclude = true)]
    [TypeConverter(typeof(LengthMarginsUnitConverter))]
    public struct LengthMargins
    {
        /// <summary>
        /// These private fields are what [Serializable] writes, by field name, so renaming them
        /// changes the serialized form of existing data.
        /// </summary>
        double _Left;
        double _Top;
        double _Right;
        double _Bottom;

        /// <summary>
        /// DefaultValue(10) only tells designers which value counts as the default; a new
        /// LengthMargins() still starts with every side at 0. LengthUnit("Millimeter") makes the
        /// converters read the stored number as millimetres.
        /// </summary>
        [DefaultValue(10)]
        [LengthUnit("Millimeter")]
        [TypeConverter(typeof(Fennerel.Measurement.DoubleLengthUnitConverter))]
        [DisplayNameByCulture("LengthMargins_Left_DisplayNameByCulture", ClassName = "Fennerel.Properties.Resources,Fennerel")]
        [DescriptionByCulture("LengthMargins_Left_DescriptionByCulture", ClassName = "Fennerel.Properties.Resources,Fennerel")]
        public double Left
        {
            get
            {
                return _Left;
            }
            set
            {
                _Left = value;
            }
        }

        [DefaultValue(10)]
        [DescriptionByCulture("LengthMargins_Top_DescriptionByCulture", ClassName = "Fennerel.Properties.Resources,Fennerel")]
        [LengthUnit("Millimeter")]
        [TypeConverter(typeof(Fennerel.Measurement.DoubleLengthUnitConverter))]
        [DisplayNameByCulture("LengthMargins_Top_DisplayNameByCulture", ClassName = "Fennerel.Properties.Resources,Fennerel")]
        public double Top
        {
            get
            {
                return _Top;
            }
            set
            {
                _Top = value;
            }
        }

        [DefaultValue(10)]
        [DescriptionByCulture("LengthMargins_Right_DescriptionByCulture", ClassName = "Fennerel.Properties.Resources,Fennerel")]
        [LengthUnit("Millimeter")]
        [TypeConverter(typeof(Fennerel.Measurement.DoubleLengthUnitConverter))]
        [DisplayNameByCulture("LengthMargins_Right_DisplayNameByCulture", ClassName = "Fennerel.Properties.Resources,Fennerel")]
        public double Right
        {
            get
            {
                return _Right;
            }
            set
            {
                _Right = value;
            }
        }

        [DefaultValue(10)]        
        [DescriptionByCulture("LengthMargins_Bottom_DescriptionByCulture", ClassName = "Fennerel.Properties.Resources,Fennerel")]
        [LengthUnit("Millimeter")]
        [TypeConverter(typeof(Fennerel.Measurement.DoubleLengthUnitConverter))]
        [DisplayNameByCulture("LengthMargins_Bottom_DisplayNameByCulture", ClassName = "Fennerel.Properties.Resources,Fennerel")]
        public double Bottom
        {
            get
            {
                return _Bottom;
            }
            set
            {
                _Bottom = value;
            }
        }

        /// <summary>
        /// Arguments come as left, right, top, bottom, unlike the left, top, right, bottom order of
        /// the fields and of the converter's text, so new LengthMargins(1, 2, 3, 4) has Right 2 and
        /// Top 3.
        /// </summary>
        public LengthMargins(double letf, double right, double top, double bottom)
        {
            _Left = letf;
            _Top = top;
            _Right = right;
            _Bottom = bottom;
        }

        public override bool Equals(object obj)
        {
            if (obj is LengthMargins)
            {
                LengthMargins m = (LengthMargins)obj;

                // Compares with double ==, so a side holding NaN never compares equal, even to
                // itself.
                return this.Left == m.Left && this.Right == m.Right && this.Top == m.Top && this.Bottom == m.Bottom;
            }

            return false;
        }

        public override int GetHashCode()
        {
            // XOR ignores which side holds which number, so margins 1, 2, 3, 4 and 4, 3, 2, 1
            // share a hash code without being Equal.
            return Left.GetHashCode() ^ Right.GetHashCode() ^ Top.GetHashCode() ^ Bottom.GetHashCode();
        }

        public static bool operator ==(LengthMargins m1, LengthMargins m2)
        {
            // object.Equals boxes both structs and reaches the Equals override above.
            return object.Equals(m1, m2);
        }

        public static bool operator !=(LengthMargins m1, LengthMargins m2)
        {
            return !object.Equals(m1, m2);
        }


    }
}
