using System;
using System.ComponentModel;
using System.Globalization;
using Fennerel.Visual.Properties;

namespace Fennerel.Visual
{
    /// <summary>
    /// 分辨率的类型转换器：0 显示为“自动”（采用设备的分辨率）。
    /// </summary>
    public class ResolutionConverter : Int32Converter
    {
        /// <summary>
        /// Every value of zero or less shows as the Auto text, so -5 displays as Auto and reads
        /// back as 0.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is int && (int)value <= 0)
            {
                return Resources.ResolutionConverter_Auto;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // The match is exact and case-sensitive. Any other text goes to the integer parser of
            // the base converter.
            if (value is string && (string)value == Resources.ResolutionConverter_Auto)
            {
                return 0;
            }
            return base.ConvertFrom(context, culture, value);
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // 0 is listed first and shows as Auto. The other entries are fixed resolutions.
            return new StandardValuesCollection(new int[] { 0, 203, 300, 600 });
        }
    }
}
