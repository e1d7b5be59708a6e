using System;
using System.ComponentModel;
using System.Reflection;
using Fennerel.Comment;

namespace Fennerel.Measurement
{
    /// <summary>
    /// Rectangle whose X, Y, Width and Height are stored in millimetres, per their LengthUnit
    /// attributes, and shown in the current unit through LengthRectangleUnitConverter.
    /// </summary>
    [Serializable]
    [Obfuscation(Exclude = true)]
    [TypeConverter(typeof(LengthRectangleUnitConverter))]
    public struct LengthRectangle
    {
        /// <summary>
        /// All four fields hold millimetres. Setters store values as given; unit conversion happens
        /// only in the converters.
        /// </summary>
        double _X;
        double _Y;
        double _Width;
        double _Height;

        /// <summary>
        /// The key names a string in the resource class given by ClassName.
        /// </summary>
        [DescriptionByCulture("LengthRectangle_X_DescriptionByCulture", ClassName = "Fennerel.Properties.Resources,Fennerel")]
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

        [DescriptionByCulture("LengthRectangle_Y_DescriptionByCulture", ClassName = "Fennerel.Properties.Resources,Fennerel")]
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

        /// <summary>
        /// Width and Height also carry localized display names; X and Y show under their property
        /// names.
        /// </summary>
        [DescriptionByCulture("LengthRectangle_Width_DescriptionByCulture", ClassName = "Fennerel.Properties.Resources,Fennerel")]
        [DisplayNameByCulture("LengthRectangle_Width_DisplayNameByCulture", ClassName = "Fennerel.Properties.Resources,Fennerel")]
        [LengthUnit("Millimeter")]
        [TypeConverter(typeof(Fennerel.Measurement.DoubleLengthUnitConverter))]
        public double Width
        {
            get
            {
                return _Width;
            }
            // There is no check: zero or negative sizes are stored as given.
            set
            {
                _Width = value;
            }
        }

        [DescriptionByCulture("LengthRectangle_Height_DescriptionByCulture", ClassName = "Fennerel.Properties.Resources,Fennerel")]
        [DisplayNameByCulture("LengthRectangle_Height_DisplayNameByCulture", ClassName = "Fennerel.Properties.Resources,Fennerel")]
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
    }
}
