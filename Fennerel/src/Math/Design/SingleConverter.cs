using System;
using System.ComponentModel;
using System.Globalization;

namespace Fennerel.Math.Design
{
    /// <summary>
    /// 按 0.01 的精度显示单精度值的转换器
    /// </summary>
    public class SingleConverter : System.ComponentModel.SingleConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is float)
            {
                float result = (float)value;
                // Half a step away from zero, then trimmed, as the length converters round.
                value = ValueTransform.DecimalTrim(result + (result < 0 ? -0.5f : 0.5f) * 0.01f, 0.01f);
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
