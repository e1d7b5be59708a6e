/*
 * Formats a LengthRectangle as "X, Y, Width, Height unit" text and builds a new rectangle from the
 * four edited sub-properties. ConvertTo reads the four values through the overridden
 * GetProperties. It converts each value that carries a LengthUnit attribute from that unit into
 * UnitBase.LengthUnit's current unit. It then moves the value half a Precision step away from zero
 * and hands it to DecimalTrim. CreateInstance is offered on every runtime, so the grid replaces
 * the whole rectangle when one of its rows changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;

using Fennerel.Math;

namespace Fennerel.Measurement
{
    public sealed class LengthRectangleUnitConverter : TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(LengthRectangle)) return true;

            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Anything other than a LengthRectangle headed for string falls through to the base
            // converter.
            if (destinationType == typeof(string) && value is LengthRectangle)
            {
                LengthRectangle rectangle = (LengthRectangle)value;
                PropertyDescriptorCollection collection = GetProperties(context, value);

                double X;
                // Without an attribute the stored number is shown in whatever unit it already
                // holds.
                LengthUnitAttribute XAttr = collection["X"].Attributes[typeof(LengthUnitAttribute)] as LengthUnitAttribute;
                if (XAttr == null)
                {
                    X = rectangle.X;
                }
                else
                {
                    X = UnitBase.LengthUnit.ConvertUnit(XAttr.UnitName, rectangle.X, UnitBase.LengthUnit.Currnet);
                }
                // The shift is +0.5 or -0.5 times Precision, chosen by the value's sign: with
                // Precision 0.01, 25.4 enters DecimalTrim as 25.405 and -25.4 as -25.405. Zero
                // gets +0.005.
                X = ValueTransform.DecimalTrim(X + (X < 0 ? -0.5 : 0.5) * UnitBase.LengthUnit.Precision, UnitBase.LengthUnit.Precision);

                double Y;
                LengthUnitAttribute YAttr = collection["Y"].Attributes[typeof(LengthUnitAttribute)] as LengthUnitAttribute;
                if (YAttr == null)
                {
                    Y = rectangle.Y;
                }
                else
                {
                    Y = UnitBase.LengthUnit.ConvertUnit(YAttr.UnitName, rectangle.Y, UnitBase.LengthUnit.Currnet);
                }
                Y = ValueTransform.DecimalTrim(Y + (Y < 0 ? -0.5 : 0.5) * UnitBase.LengthUnit.Precision, UnitBase.LengthUnit.Precision);

                double Width;
                LengthUnitAttribute WidthAttr = collection["Width"].Attributes[typeof(LengthUnitAttribute)] as LengthUnitAttribute;
                if (WidthAttr == null)
                {
                    Width = rectangle.Width;
                }
                else
                {
                    Width = UnitBase.LengthUnit.ConvertUnit(WidthAttr.UnitName, rectangle.Width, UnitBase.LengthUnit.Currnet);
                }
                // Width and Height follow the same sign rule, so a negative size is also shifted
                // away from zero.
                Width = ValueTransform.DecimalTrim(Width + (Width < 0 ? -0.5 : 0.5) * UnitBase.LengthUnit.Precision, UnitBase.LengthUnit.Precision);

                double Height;
                LengthUnitAttribute HeightAttr = collection["Height"].Attributes[typeof(LengthUnitAttribute)] as LengthUnitAttribute;
                if (HeightAttr == null)
                {
                    Height = rectangle.Height;
                }
                else
                {
                    Height = UnitBase.LengthUnit.ConvertUnit(HeightAttr.UnitName, rectangle.Height, UnitBase.LengthUnit.Currnet);
                }
                Height = ValueTransform.DecimalTrim(Height + (Height < 0 ? -0.5 : 0.5) * UnitBase.LengthUnit.Precision, UnitBase.LengthUnit.Precision);

                // Joined in X, Y, Width, Height order with ", ", then a space and
                // LengthUnit.DisplayName. This is the same order GetProperties returns the rows
                // in.
                return X.ToString() + ", " + Y.ToString() + ", " + Width.ToString() + ", " + Height.ToString() + " " + UnitBase.LengthUnit.DisplayName;
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override object CreateInstance(ITypeDescriptorContext context, System.Collections.IDictionary propertyValues)
        {
            LengthRectangle l = new LengthRectangle();
            // Each key must hold a boxed double; a null or differently typed entry makes the cast
            // throw.
            l.X = (double)propertyValues["X"];
            l.Y = (double)propertyValues["Y"];
            l.Width = (double)propertyValues["Width"];
            l.Height = (double)propertyValues["Height"];


            return l;
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            PropertyDescriptorCollection c = TypeDescriptor.GetProperties(value, attributes);
            // Builds the child rows in X, Y, Width, Height order from the value's own properties,
            // matching names case-sensitively.
            return new PropertyDescriptorCollection( new[] { c.Find("X", false), c.Find("Y", false), c.Find("Width", false), c.Find("Height", false) } );
        }

        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }
    }
}
