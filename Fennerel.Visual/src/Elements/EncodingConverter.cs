using System;
using System.ComponentModel;
using System.Globalization;
using System.Text;

namespace Fennerel.Visual.Elements
{
    /// <summary>
    /// 字符编码的类型转换器：以编码的名称显示，并列出常用的编码。
    /// </summary>
    public class EncodingConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string name = value as string;
            if (name != null)
            {
                // The name is trimmed first. Encoding.GetEncoding throws for an unknown name, so a
                // bad entry fails in the property grid.
                return Encoding.GetEncoding(name.Trim());
            }
            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            Encoding encoding = value as Encoding;
            if (destinationType == typeof(string) && encoding != null)
            {
                // WebName, for example "utf-8", is accepted again by ConvertFrom, so the text
                // round-trips.
                return encoding.WebName;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // GetStandardValuesExclusive is not overridden and stays false. The list is only a set
            // of suggestions, and other names can still be typed.
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // Encoding.Unicode is UTF-16 little-endian.
            return new StandardValuesCollection(new Encoding[] { Encoding.UTF8, Encoding.ASCII, Encoding.Unicode, Encoding.GetEncoding("iso-8859-1") });
        }
    }
}
