/*
 * Formats a LengthMargins as one line of text for a property grid and lets the grid rebuild the
 * struct from its four edited sub-properties. For each side, ConvertTo reads the LengthUnit
 * attribute through the overridden GetProperties and converts the stored number into
 * UnitBase.LengthUnit's current unit. It then shifts the number half a Precision step before
 * DecimalTrim and appends the unit's DisplayName. Because the struct is a value type,
 * GetCreateInstanceSupported and CreateInstance make the grid build a new value from the child
 * rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;

using Fennerel.Math;

namespace Fennerel.Measurement
{
    public sealed class LengthMarginsUnitConverter : TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(LengthMargins)) return true;

            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Only a LengthMargins headed for string is handled here; every other case goes to the
            // base TypeConverter.
            if (destinationType == typeof(string) && value is LengthMargins)
            {
                LengthMargins margins = (LengthMargins)value;
                PropertyDescriptorCollection collection = GetProperties(context, value);

                double left;
                // A side without a LengthUnit attribute is shown as stored. With one, its UnitName
                // is the source unit and LengthUnit.Currnet the target.
                LengthUnitAttribute leftAttr = collection["Left"].Attributes[typeof(LengthUnitAttribute)] as LengthUnitAttribute;
                if (leftAttr == null)
                {
                    left = margins.Left;
                }
                else
                {
                    left = UnitBase.LengthUnit.ConvertUnit(leftAttr.UnitName, margins.Left, UnitBase.LengthUnit.Currnet);
                }
                // The half step takes the value's sign, so with the default Precision of 0.01 a
                // converted 12.345 reaches DecimalTrim as 12.35 and -12.345 as -12.35. Zero counts
                // as non-negative. The other three sides repeat this step.
                left = ValueTransform.DecimalTrim(left + (left < 0 ? -0.5 : 0.5) * UnitBase.LengthUnit.Precision, UnitBase.LengthUnit.Precision);

                double top;
                LengthUnitAttribute topAttr = collection["Top"].Attributes[typeof(LengthUnitAttribute)] as LengthUnitAttribute;
                if (topAttr == null)
                {
                    top = margins.Top;
                }
                else
                {
                    top = UnitBase.LengthUnit.ConvertUnit(topAttr.UnitName, margins.Top, UnitBase.LengthUnit.Currnet);
                }
                top = ValueTransform.DecimalTrim(top + (top < 0 ? -0.5 : 0.5) * UnitBase.LengthUnit.Precision, UnitBase.LengthUnit.Precision);

                double right;
                LengthUnitAttribute rightAttr = collection["Right"].Attributes[typeof(LengthUnitAttribute)] as LengthUnitAttribute;
                if (rightAttr == null)
                {
                    right = margins.Right;
                }
                else
                {
                    right = UnitBase.LengthUnit.ConvertUnit(rightAttr.UnitName, margins.Right, UnitBase.LengthUnit.Currnet);
                }
                right = ValueTransform.DecimalTrim(right + (right < 0 ? -0.5 : 0.5) * UnitBase.LengthUnit.Precision, UnitBase.LengthUnit.Precision);

                double bottom;
                LengthUnitAttribute bottomAttr = collection["Bottom"].Attributes[typeof(LengthUnitAttribute)] as LengthUnitAttribute;
                if (bottomAttr == null)
                {
                    bottom = margins.Bottom;
                }
                else
                {
                    bottom = UnitBase.LengthUnit.ConvertUnit(bottomAttr.UnitName, margins.Bottom, UnitBase.LengthUnit.Currnet);
                }
                bottom = ValueTransform.DecimalTrim(bottom + (bottom < 0 ? -0.5 : 0.5) * UnitBase.LengthUnit.Precision, UnitBase.LengthUnit.Precision);

                // Text runs left, top, right, bottom, separated by ", ", then one space and the
                // current unit's DisplayName.
                return left.ToString() + ", " + top.ToString() + ", " + right.ToString() + ", " + bottom.ToString() + " " + UnitBase.LengthUnit.DisplayName;
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// propertyValues is keyed by property name, and each of the four entries must be a boxed
        /// double, since a null or other type makes the unboxing cast throw.
        /// </summary>
        public override object CreateInstance(ITypeDescriptorContext context, System.Collections.IDictionary propertyValues)
        {
            LengthMargins l = new LengthMargins();
            l.Left = (double)propertyValues["Left"];
            l.Top = (double)propertyValues["Top"];
            l.Right = (double)propertyValues["Right"];
            l.Bottom = (double)propertyValues["Bottom"];

            return l;
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            PropertyDescriptorCollection c = TypeDescriptor.GetProperties(value, attributes);
            // Find matches names case-sensitively. The new collection keeps this array's order,
            // and ConvertTo's indexers look each side up in it by name.
            return new PropertyDescriptorCollection( new[] { c.Find("Left", false), c.Find("Top", false), c.Find("Right", false), c.Find("Bottom", false) } );
        }

        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }
    }
}
