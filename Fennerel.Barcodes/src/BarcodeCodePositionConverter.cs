using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;

namespace Fennerel.Barcodes
{
    /// <summary>
    /// Shows BarcodeCodePosition in the property grid by its localized names, as AlignmentConverter
    /// does for Alignment.
    /// </summary>
    public class BarcodeCodePositionConverter : EnumConverter
    {
        /// <summary>
        /// The type passed in is the enum being converted. The base class uses it to list the names
        /// and parse them.
        /// </summary>
        public BarcodeCodePositionConverter(Type type) : base(type) {}

        /// <summary>
        /// Each value once: an alias (Above) shares its value with Top.
        /// </summary>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return BarcodeTypeConverter.Distinct(this.EnumType);
        }

        /// <summary>
        /// A string must equal a localized resource text exactly to match here. Any other string,
        /// including the plain enum identifier, goes to the base conversion.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                string temp = (string)value;
                if (temp == Properties.Resources.BarcodeCodePositionConverter_Top)
                {
                    return BarcodeCodePosition.Top;
                }
                else if (temp == Properties.Resources.BarcodeCodePositionConverter_Bottom)
                {
                    return BarcodeCodePosition.Bottom;
                }
            }
            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is BarcodeCodePosition)
            {
                // An alias such as Above has Top's value, so it also converts to Top's localized
                // text. Any other destination type goes to the base conversion.
                switch ((BarcodeCodePosition)value)
                {
                    case BarcodeCodePosition.Top:
                        return Properties.Resources.BarcodeCodePositionConverter_Top;
                    case BarcodeCodePosition.Bottom:
                        return Properties.Resources.BarcodeCodePositionConverter_Bottom;
                }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
