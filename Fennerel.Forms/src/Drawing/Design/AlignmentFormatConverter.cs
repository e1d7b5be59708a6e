using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;

namespace Fennerel.Forms.Drawing.Design
{
    /// <summary>
    /// Shows an AlignmentFormat as its two localized alignments and expands it into its four
    /// properties. An edit builds a new instance, so the owner's setter sees the change.
    /// </summary>
    public class AlignmentFormatConverter : ExpandableObjectConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            AlignmentFormat format = value as AlignmentFormat;
            if (destinationType == typeof(string) && format != null)
            {
                return string.Format("{0}, {1}",
                    TypeDescriptor.GetConverter(typeof(HorizontalAlignment)).ConvertToString(context, culture, format.Horizontal),
                    TypeDescriptor.GetConverter(typeof(VerticalAlignment)).ConvertToString(context, culture, format.Vertical));
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues)
        {
            return new AlignmentFormat(
                (HorizontalAlignment)propertyValues["Horizontal"], (float)propertyValues["HorizontalBlank"],
                (VerticalAlignment)propertyValues["Vertical"], (float)propertyValues["VerticalBlank"]);
        }
    }
}
