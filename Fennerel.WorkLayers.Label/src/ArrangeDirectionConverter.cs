using System.ComponentModel;

namespace Fennerel.WorkLayers.Label
{
    /// <summary>
    /// LabelWorkLayer.ArrangeDirection 的转换器：标签在页面上按行（"Horizontal"）或按列（"Vertical"）排列。
    /// </summary>
    public class ArrangeDirectionConverter : StringConverter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Exclusive means the grid offers only these two strings. Code reading the property has to
        /// match them exactly as spelled here.
        /// </summary>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(new string[] { "Horizontal", "Vertical" });
        }
    }
}
