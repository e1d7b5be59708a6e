using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

namespace Fennerel.Comment
{
    /// <summary>
    /// 以 DisplayNameByCulture 特性的文本显示枚举成员的转换器
    /// </summary>
    public class EnumConverter : System.ComponentModel.EnumConverter
    {
        /// <summary>
        /// 初始化 EnumConverter 类的新实例
        /// </summary>
        /// <param name="type">枚举类型</param>
        public EnumConverter(Type type)
            : base(type)
        {
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value != null && value.GetType() == this.EnumType)
            {
                // GetName returns null for a value with no declared member, such as combined
                // flags. The empty name then matches no field, and the base conversion runs.
                FieldInfo field = this.EnumType.GetField(Enum.GetName(this.EnumType, value) ?? "");
                if (field != null)
                    return CommentCatch.FieldDisplayName(field);
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string text = value as string;
            if (text != null)
            {
                // This is the reverse of ConvertTo. The comparison is exact and case-sensitive,
                // and if two members share a display name the first field found wins.
                foreach (FieldInfo field in this.EnumType.GetFields(BindingFlags.Public | BindingFlags.Static))
                {
                    if (CommentCatch.FieldDisplayName(field) == text)
                        return field.GetValue(null);
                }
            }
            // Text matching no display name is left to the base, which parses member names.
            return base.ConvertFrom(context, culture, value);
        }
    }
}
