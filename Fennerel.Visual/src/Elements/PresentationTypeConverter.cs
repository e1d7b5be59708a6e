/*
 * PresentationTypeConverter lets a property grid show one string property as a drop-down of three
 * fixed keys, Zoom, MeasureSpacing and Paragraph. Each key is displayed as the matching localized
 * text from the assembly resources. ConvertTo turns a key into its display text, and ConvertFrom
 * turns the display text back into the key. Anything not matched is passed to the base
 * TypeConverter.
 */
namespace Fennerel.Visual.Elements
{
    using System;
    using System.ComponentModel;
    using System.Globalization;

    public class PresentationTypeConverter : TypeConverter
    {
        /// <inheritdoc/>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // The list holds the fixed keys and not localized text, so the grid passes each one
            // through ConvertTo for display. GetStandardValuesExclusive is not overridden, so the
            // list is not marked exclusive.
            return new StandardValuesCollection(new string[] { "Zoom", "MeasureSpacing", "Paragraph" });
        }

        /// <inheritdoc/>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <inheritdoc/>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string))
                return true;
            return base.CanConvertTo(context, destinationType);
        }

        /// <inheritdoc/>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
                return true;
            return base.CanConvertFrom(context, sourceType);
        }

        /// <inheritdoc/>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            string source = value as string;
            // Only a non-empty string with one of the three keys is translated. Other values, and
            // unknown keys, are handled by the base conversion.
            if (destinationType == typeof(string) && !string.IsNullOrEmpty(source))
            {
                switch (source)
                {
                    case "Zoom":
                        return Properties.Resources.PresentationTypeConverter_Zoom;
                    case "Paragraph":
                        return Properties.Resources.PresentationTypeConverter_Paragraph;
                    case "MeasureSpacing":
                        return Properties.Resources.PresentationTypeConverter_MeasureSpacing;
                    default:
                        break;
                }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        /// <inheritdoc/>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string source = value as string;
            if (!string.IsNullOrEmpty(source))
            {
                // The display text must match the current resource string exactly, since plain ==
                // is case-sensitive. Text from a different culture or with different casing does
                // not map back.
                if (source == Properties.Resources.PresentationTypeConverter_Zoom)
                {
                    return "Zoom";
                }
                else if (source == Properties.Resources.PresentationTypeConverter_Paragraph)
                {
                    return "Paragraph";
                }
                else if (source == Properties.Resources.PresentationTypeConverter_MeasureSpacing)
                {
                    return "MeasureSpacing";
                }
            }
            // Null, empty or unmatched text is handled by the base converter and not turned into a
            // key here.
            return base.ConvertFrom(context, culture, value);
        }

    } // class PresentationTypeConverter
} // end namespace Fennerel.Visual.Elements
