using System;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Globalization;
using Fennerel.Visual.Properties;

namespace Fennerel.Visual.Elements
{
    /// <summary>
    /// 填充方式（FillMode）的类型转换器，显示本地化的名称。
    /// </summary>
    public class FillModeTypeConverter : EnumConverter
    {
        public FillModeTypeConverter()
            : base(typeof(FillMode))
        {
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Only a FillMode going to a string gets the localized name. Every other value or
            // target type goes to EnumConverter.
            if (destinationType == typeof(string) && value is FillMode)
            {
                switch ((FillMode)value)
                {
                    case FillMode.Alternate:
                        return Resources.FillModeTypeConverter_Alternate;
                    case FillMode.Winding:
                        return Resources.FillModeTypeConverter_Winding;
                }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                string s = (string)value;
                // Matching is exact against the resource strings of the current UI culture. Enum
                // member names and texts from another culture fall through to EnumConverter, which
                // parses member names.
                if (s == Resources.FillModeTypeConverter_Alternate)
                {
                    return FillMode.Alternate;
                }
                if (s == Resources.FillModeTypeConverter_Winding)
                {
                    return FillMode.Winding;
                }
            }
            return base.ConvertFrom(context, culture, value);
        }
    }
}
