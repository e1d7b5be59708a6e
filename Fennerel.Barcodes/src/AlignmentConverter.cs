/*
 * Converts Alignment values to and from display text taken from the resource strings, so the text
 * a designer shows for each alignment is also the text it accepts back. A string that matches none
 * of the three resources, and any value that is not a string, is passed to the EnumConverter base,
 * which works with enum member names.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;

namespace Fennerel.Barcodes
{
    public class AlignmentConverter : EnumConverter
    {
        public AlignmentConverter(Type type): base(type) {}

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                string temp = (string)value;
                // The == test is exact and case-sensitive, so input in another letter case goes to
                // the base converter.
                if (temp == Properties.Resources.HAC_Left)
                {
                    return Alignment.Left;
                }
                else if (temp == Properties.Resources.HAC_Right)
                {
                    return Alignment.Right;
                }
                else if (temp == Properties.Resources.HAC_Center)
                {
                    return Alignment.Center;
                }
            }
            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is Alignment)
            {
                // A value outside the three named cases leaves the switch and is passed to the
                // base converter.
                switch ((Alignment)value)
                {
                    case Alignment.Left:
                        return Properties.Resources.HAC_Left;
                    case Alignment.Right:
                        return Properties.Resources.HAC_Right;
                    case Alignment.Center:
                        return Properties.Resources.HAC_Center;
                }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
