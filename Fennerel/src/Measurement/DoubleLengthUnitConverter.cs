using System;
using System.ComponentModel;
using System.Globalization;
using Fennerel.Math;

namespace Fennerel.Measurement
{
    /// <summary>
    /// Converts a double property to and from text in the current length unit, using the property's
    /// LengthUnit attribute to know the unit it is stored in.
    /// </summary>
    public class DoubleLengthUnitConverter : TypeConverter
    {
        public DoubleLengthUnitConverter()
        {
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // With no context, conversion to string goes to the base converter, so neither
            // rounding nor a unit label is applied.
            if (destinationType == typeof(string) && context != null)
            {
                double result = (double)value;

                if (context != null)
                {
                    // Reads context.PropertyDescriptor with no null check.
                    LengthUnitAttribute lengthAttr = context.PropertyDescriptor.Attributes[typeof(LengthUnitAttribute)] as LengthUnitAttribute;
                    if (lengthAttr != null)
                    {
                        result = UnitBase.LengthUnit.ConvertUnit(lengthAttr.UnitName, (double)value, UnitBase.LengthUnit.Currnet);
                        // Half a precision step is added away from zero before trimming, so with
                        // precision 0.01 the value 1.005 shows as 1.01.
                        result = ValueTransform.DecimalTrim(result + (result < 0 ? -0.5 : 0.5) * UnitBase.LengthUnit.Precision, UnitBase.LengthUnit.Precision);

                        return result.ToString() + " " + UnitBase.LengthUnit.DisplayName;
                    }
                }

                // A property with no LengthUnit attribute is still rounded but shows no unit
                // label.
                result = ValueTransform.DecimalTrim(result + (result < 0 ? -0.5 : 0.5) * UnitBase.LengthUnit.Precision, UnitBase.LengthUnit.Precision);

                return result.ToString();
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string)) return true;

            return base.CanConvertTo(context, destinationType);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string)) return true;

            return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string s_value = value as string;
            if (!String.IsNullOrEmpty(s_value))
            {
                LengthUnitAttribute lengthAttr = (context == null || context.PropertyDescriptor == null) ? null : context.PropertyDescriptor.Attributes[typeof(LengthUnitAttribute)] as LengthUnitAttribute;
                if (lengthAttr != null)
                {
                    // Strips the unit label before parsing, so "12.5 mm" parses as 12.5 when
                    // DisplayName is "mm".
                    s_value = s_value.Replace(UnitBase.LengthUnit.DisplayName, "");

                    // Parsed text is in the current unit and is converted back to the property's
                    // stored unit.
                    return UnitBase.LengthUnit.ConvertUnit(UnitBase.LengthUnit.Currnet, double.Parse(s_value), lengthAttr.UnitName);
                }

                // double.Parse uses the thread's culture rather than the culture argument, and
                // throws on text it cannot read.
                return double.Parse(s_value);
            }

            return base.ConvertFrom(context, culture, value);
        }
    }
}
