/*
 * Turns a LengthPoint into "x, y unit" text for a property grid and rebuilds the point from its
 * edited X and Y rows. Each coordinate is converted from its LengthUnit attribute's unit into
 * UnitBase.LengthUnit's current unit, shifted half a Precision step and passed to DecimalTrim.
 * Rebuilding through CreateInstance is switched off on Mono.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;

using Fennerel.Math;

namespace Fennerel.Measurement
{
    public sealed class LengthPointUnitConverter : TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(LengthPoint)) return true;

            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is LengthPoint)
            {
                LengthPoint point = (LengthPoint)value;
                // This calls the GetProperties override below, which returns only X and then Y.
                PropertyDescriptorCollection collection = GetProperties(context, value);

                double x;
                LengthUnitAttribute xAttr = collection["X"].Attributes[typeof(LengthUnitAttribute)] as LengthUnitAttribute;
                if (xAttr == null)
                {
                    x = point.X;
                }
                else
                {
                    x = UnitBase.LengthUnit.ConvertUnit(xAttr.UnitName, point.X, UnitBase.LengthUnit.Currnet);
                }
                // The sign decides the direction of the half step: with Precision 0.01, x = 3.004
                // is passed on as 3.009 and x = -3.004 as -3.009.
                x = ValueTransform.DecimalTrim(x + (x < 0 ? -0.5 : 0.5) * UnitBase.LengthUnit.Precision, UnitBase.LengthUnit.Precision);

                double y;
                LengthUnitAttribute yAttr = collection["Y"].Attributes[typeof(LengthUnitAttribute)] as LengthUnitAttribute;
                if (yAttr == null)
                {
                    y = point.Y;
                }
                else
                {
                    y = UnitBase.LengthUnit.ConvertUnit(yAttr.UnitName, point.Y, UnitBase.LengthUnit.Currnet);
                }
                y = ValueTransform.DecimalTrim(y + (y < 0 ? -0.5 : 0.5) * UnitBase.LengthUnit.Precision, UnitBase.LengthUnit.Precision);

                // Concatenation calls each double's ToString(), so the decimal separator follows
                // the current thread culture.
                return x + ", " + y + " " + UnitBase.LengthUnit.DisplayName;
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }

        /// <summary>
        /// Type.GetType returns null when no Mono.Runtime type can be loaded, so this is true on
        /// other runtimes.
        /// </summary>
        public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
        {
            // Mono's PropertyGrid keeps the X and Y rows of a value rebuilt here read-only, as the
            // value itself takes no text; there the grid sets the changed value back instead.
            return System.Type.GetType("Mono.Runtime") == null;
        }

        public override object CreateInstance(ITypeDescriptorContext context, System.Collections.IDictionary propertyValues)
        {
            LengthPoint p = new LengthPoint();
            // Both entries must be boxed doubles; a null or another numeric type makes the
            // unboxing cast throw.
            p.X = (double)propertyValues["X"];
            p.Y = (double)propertyValues["Y"];

            return p;
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            PropertyDescriptorCollection c = TypeDescriptor.GetProperties(value, attributes);
            return new PropertyDescriptorCollection( new[] { c.Find("X", false), c.Find("Y", false) } );
        }

        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }
    }
}
