namespace Fennerel.Visual.Elements
{
    using System;
    using System.ComponentModel;
    using System.Globalization;

    /// <summary>
    /// Maps the invariant keys "Text", "FileName" and "Image" of Picture.DataSourceType to
    /// localized display names and back, as PresentationTypeConverter does.
    /// </summary>
    public class PictureDataSourceTypeConverter : TypeConverter
    {
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // The property stores the invariant keys and only the shown text is localized, so
            // stored values do not change with the UI culture.
            return new StandardValuesCollection(new string[] { "Text", "FileName", "Image" });
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // The list is exclusive, so the property grid offers only the drop-down list and no
            // free text.
            return true;
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string))
                return true;
            return base.CanConvertTo(context, destinationType);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
                return true;
            return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            string source = value as string;
            // Null, empty or unknown keys and non-string values go to TypeConverter.ConvertTo. For
            // a string target it returns value.ToString(), or an empty string for null.
            if (destinationType == typeof(string) && !string.IsNullOrEmpty(source))
            {
                switch (source)
                {
                    case "Text":
                        return Properties.Resources.PictureDataSourceTypeConverter_Text;
                    case "FileName":
                        return Properties.Resources.PictureDataSourceTypeConverter_FileName;
                    case "Image":
                        return Properties.Resources.PictureDataSourceTypeConverter_Image;
                    default:
                        break;
                }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string source = value as string;
            if (!string.IsNullOrEmpty(source))
            {
                if (source == Properties.Resources.PictureDataSourceTypeConverter_Text)
                {
                    return "Text";
                }
                else if (source == Properties.Resources.PictureDataSourceTypeConverter_FileName)
                {
                    return "FileName";
                }
                else if (source == Properties.Resources.PictureDataSourceTypeConverter_Image)
                {
                    return "Image";
                }
                // Text that matches no localized name is returned as typed, not rejected, so an
                // invariant key entered directly passes through unchanged.
                return source;
            }
            // Null and empty strings reach the base, which throws NotSupportedException.
            return base.ConvertFrom(context, culture, value);
        }
    }
}
