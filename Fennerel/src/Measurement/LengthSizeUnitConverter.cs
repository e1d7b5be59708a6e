/*
 * Shows a LengthSize as "width, height unit" text for a property grid and builds a new size from
 * its edited Width and Height rows. Each dimension is read through the overridden GetProperties
 * and converted from its LengthUnit attribute's unit into UnitBase.LengthUnit's current unit. It
 * is then shifted half a Precision step away from zero and passed to DecimalTrim. On Mono,
 * rebuilding through CreateInstance is turned off.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;

using Fennerel.Math;


namespace Fennerel.Measurement
{
    public sealed class LengthSizeUnitConverter : TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(LengthSize)) return true;

            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is LengthSize)
            {
                LengthSize size = (LengthSize)value;
                // The name lookups below rely on this collection holding Width and Height.
                PropertyDescriptorCollection collection = GetProperties(context, value);

                double width;
                LengthUnitAttribute widthAttr = collection["Width"].Attributes[typeof(LengthUnitAttribute)] as LengthUnitAttribute;
                if (widthAttr == null)
                {
                    width = size.Width;
                }
                else
                {
                    width = UnitBase.LengthUnit.ConvertUnit(widthAttr.UnitName, size.Width, UnitBase.LengthUnit.Currnet);
                }
                // With Precision 0.01, a converted 210.0 reaches DecimalTrim as 210.005 and -5.5
                // as -5.505.
                width = ValueTransform.DecimalTrim(width + (width < 0 ? -0.5 : 0.5) * UnitBase.LengthUnit.Precision, UnitBase.LengthUnit.Precision);

                double height;
                LengthUnitAttribute heightAttr = collection["Height"].Attributes[typeof(LengthUnitAttribute)] as LengthUnitAttribute;
                if (heightAttr == null)
                {
                    height = size.Height;
                }
                else
                {
                    height = UnitBase.LengthUnit.ConvertUnit(heightAttr.UnitName, size.Height, UnitBase.LengthUnit.Currnet);
                }
                height = ValueTransform.DecimalTrim(height + (height < 0 ? -0.5 : 0.5) * UnitBase.LengthUnit.Precision, UnitBase.LengthUnit.Precision);

                // Width comes first, then height, then one space and LengthUnit.DisplayName. Each
                // number is formatted by double.ToString() under the current culture.
                return width.ToString() + ", " + height.ToString() + " " + UnitBase.LengthUnit.DisplayName;
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }

        /// <summary>
        /// Type.GetType yields null when Mono.Runtime cannot be found, making this true on other
        /// runtimes.
        /// </summary>
        public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
        {
            // Mono's PropertyGrid keeps the Width and Height rows of a value rebuilt here read-only,
            // as the value itself takes no text; there the grid sets the changed value back instead.
            return System.Type.GetType("Mono.Runtime") == null;
        }

        public override object CreateInstance(ITypeDescriptorContext context, System.Collections.IDictionary propertyValues)
        {
            LengthSize s = new LengthSize();
            // Both entries must be boxed doubles or the unboxing casts throw. The grid uses the
            // new struct in place of the old value.
            s.Width = (double)propertyValues["Width"];
            s.Height = (double)propertyValues["Height"];

            return s;
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            PropertyDescriptorCollection c = TypeDescriptor.GetProperties(value, attributes);
            // Returns only Width and then Height, found case-sensitively among the value's
            // properties that pass the attribute filter.
            return new PropertyDescriptorCollection( new[] { c.Find("Width", false), c.Find("Height", false) } );
        }

        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }
    }
}
