using System;
using System.ComponentModel;
using System.Globalization;

namespace Fennerel.Math.Design
{
    /// <summary>
    /// 按 0.01 的精度显示双精度值的转换器
    /// </summary>
    public class DoubleConverter : System.ComponentModel.DoubleConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is double)
            {
                double result = (double)value;
                // Half a step away from zero, then trimmed, as the length converters round.
                value = ValueTransform.DecimalTrim(result + (result < 0 ? -0.5 : 0.5) * 0.01, 0.01);
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
