using System;
using System.ComponentModel;
using System.Globalization;
using Fennerel.Properties;

namespace Fennerel.Math.Design
{
    /// <summary>
    /// 以本地化的“是/否”文本显示布尔值的转换器
    /// </summary>
    public class BooleanConverter : System.ComponentModel.BooleanConverter
    {
        /// <summary>
        /// Only bool-to-string uses the localized texts; every other conversion goes to the base
        /// converter.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is bool)
            {
                return (bool)value ? Resources.BooleanConverter_True : Resources.BooleanConverter_False;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // A match must be exact and case-sensitive against the localized text. Anything else,
            // such as "True", falls back to base parsing.
            string text = value as string;
            if (text != null)
            {
                if (text == Resources.BooleanConverter_True)
                    return true;
                if (text == Resources.BooleanConverter_False)
                    return false;
            }
            return base.ConvertFrom(context, culture, value);
        }
    }
}
