/*
 * Translates DmtxSymbolSize values to and from localized display text held in the Resources class.
 * A TypeDescriptor consumer, such as a property grid, can then show a readable caption for each
 * symbol size instead of the enum member name. ConvertFrom walks a chain of exact string
 * comparisons against the resource captions, and ConvertTo maps each enum member back to the same
 * caption through a switch. Both directions fall back to EnumConverter for anything they do not
 * recognize. The two tables must stay in step: a member added to one needs a matching entry in the
 * other and a resource string.
 */
using System;
using System.ComponentModel;
using Fennerel.Visual.Properties;
using Fennerel.Barcodes.DataMatrix;

namespace Fennerel.Visual.Elements
{
    /// <summary>
    /// Derives from EnumConverter, so the list of standard values and the handling of plain member
    /// names come from the base; only the string captions are replaced.
    /// </summary>
    public class DmtxSymbolSizeConverter : EnumConverter
    {
        /// <summary>
        /// The type passed here goes to EnumConverter, which uses it to parse and list values; the
        /// captions in this class only fit DmtxSymbolSize.
        /// </summary>
        public DmtxSymbolSizeConverter(Type type)
            : base(type)
        { }

        /// <summary>
        /// Returns the first enum member whose resource caption equals the input exactly. The
        /// comparison is ordinal and case-sensitive, and the culture argument is not consulted
        /// here, so the text must match what the Resources class currently yields.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            // Non-string input, including null, skips the caption table and goes straight to the
            // base converter.
            if (value is string)
            {
                var str_value = (string)value;
                // The chain is tried top to bottom and returns on the first hit. If two resource
                // captions were identical, the earlier one here would win, and the later member
                // would not round-trip through ConvertTo and back. For example, text equal to the
                // 10x10 caption is only matched after the 104x104 caption has failed to match.
                if (str_value == Resources.DmtxSymbolSizeConverter_104x104)
                    return DmtxSymbolSize.Size104x104;
                if (str_value == Resources.DmtxSymbolSizeConverter_10x10)
                    return DmtxSymbolSize.Size10x10;
                if (str_value == Resources.DmtxSymbolSizeConverter_120x120)
                    return DmtxSymbolSize.Size120x120;
                if (str_value == Resources.DmtxSymbolSizeConverter_12x12)
                    return DmtxSymbolSize.Size12x12;
                if (str_value == Resources.DmtxSymbolSizeConverter_12x26)
                    return DmtxSymbolSize.Size12x26;
                if (str_value == Resources.DmtxSymbolSizeConverter_12x36)
                    return DmtxSymbolSize.Size12x36;
                if (str_value == Resources.DmtxSymbolSizeConverter_132x132)
                    return DmtxSymbolSize.Size132x132;
                if (str_value == Resources.DmtxSymbolSizeConverter_144x144)
                    return DmtxSymbolSize.Size144x144;
                if (str_value == Resources.DmtxSymbolSizeConverter_14x14)
                    return DmtxSymbolSize.Size14x14;
                if (str_value == Resources.DmtxSymbolSizeConverter_16x16)
                    return DmtxSymbolSize.Size16x16;
                if (str_value == Resources.DmtxSymbolSizeConverter_16x36)
                    return DmtxSymbolSize.Size16x36;
                if (str_value == Resources.DmtxSymbolSizeConverter_16x48)
                    return DmtxSymbolSize.Size16x48;
                if (str_value == Resources.DmtxSymbolSizeConverter_18x18)
                    return DmtxSymbolSize.Size18x18;
                if (str_value == Resources.DmtxSymbolSizeConverter_20x20)
                    return DmtxSymbolSize.Size20x20;
                if (str_value == Resources.DmtxSymbolSizeConverter_22x22)
                    return DmtxSymbolSize.Size22x22;
                if (str_value == Resources.DmtxSymbolSizeConverter_24x24)
                    return DmtxSymbolSize.Size24x24;
                if (str_value == Resources.DmtxSymbolSizeConverter_26x26)
                    return DmtxSymbolSize.Size26x26;
                if (str_value == Resources.DmtxSymbolSizeConverter_32x32)
                    return DmtxSymbolSize.Size32x32;
                if (str_value == Resources.DmtxSymbolSizeConverter_36x36)
                    return DmtxSymbolSize.Size36x36;
                if (str_value == Resources.DmtxSymbolSizeConverter_40x40)
                    return DmtxSymbolSize.Size40x40;
                if (str_value == Resources.DmtxSymbolSizeConverter_44x44)
                    return DmtxSymbolSize.Size44x44;
                if (str_value == Resources.DmtxSymbolSizeConverter_48x48)
                    return DmtxSymbolSize.Size48x48;
                if (str_value == Resources.DmtxSymbolSizeConverter_52x52)
                    return DmtxSymbolSize.Size52x52;
                if (str_value == Resources.DmtxSymbolSizeConverter_64x64)
                    return DmtxSymbolSize.Size64x64;
                if (str_value == Resources.DmtxSymbolSizeConverter_72x72)
                    return DmtxSymbolSize.Size72x72;
                if (str_value == Resources.DmtxSymbolSizeConverter_80x80)
                    return DmtxSymbolSize.Size80x80;
                if (str_value == Resources.DmtxSymbolSizeConverter_88x88)
                    return DmtxSymbolSize.Size88x88;
                if (str_value == Resources.DmtxSymbolSizeConverter_8x18)
                    return DmtxSymbolSize.Size8x18;
                if (str_value == Resources.DmtxSymbolSizeConverter_8x32)
                    return DmtxSymbolSize.Size8x32;
                if (str_value == Resources.DmtxSymbolSizeConverter_96x96)
                    return DmtxSymbolSize.Size96x96;
                // The three automatic size choices are matched the same way as the fixed sizes, by
                // exact caption text.
                if (str_value == Resources.DmtxSymbolSizeConverter_RectAuto)
                    return DmtxSymbolSize.SizeRectAuto;
                if (str_value == Resources.DmtxSymbolSizeConverter_ShapeAuto)
                    return DmtxSymbolSize.SizeShapeAuto;
                if (str_value == Resources.DmtxSymbolSizeConverter_SquareAuto)
                    return DmtxSymbolSize.SizeSquareAuto;
            }
            // Text that matches no caption, such as an enum member name like SizeSquareAuto, is
            // left to EnumConverter, which decides whether it parses or fails.
            return base.ConvertFrom(context, culture, value);
        }

        /// <summary>
        /// Only a string destination with a DmtxSymbolSize value is handled here; every other
        /// pairing keeps the EnumConverter behaviour.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is DmtxSymbolSize)
            {
                var dss = (DmtxSymbolSize)value;
                // Each case returns the same resource property that ConvertFrom compares against,
                // which is what lets a value survive a round trip through its caption.
                switch (dss)
                {
                    case DmtxSymbolSize.SizeRectAuto:
                        return Resources.DmtxSymbolSizeConverter_RectAuto;
                    case DmtxSymbolSize.SizeSquareAuto:
                        return Resources.DmtxSymbolSizeConverter_SquareAuto;
                    case DmtxSymbolSize.SizeShapeAuto:
                        return Resources.DmtxSymbolSizeConverter_ShapeAuto;
                    case DmtxSymbolSize.Size10x10:
                        return Resources.DmtxSymbolSizeConverter_10x10;
                    case DmtxSymbolSize.Size12x12:
                        return Resources.DmtxSymbolSizeConverter_12x12;
                    case DmtxSymbolSize.Size14x14:
                        return Resources.DmtxSymbolSizeConverter_14x14;
                    case DmtxSymbolSize.Size16x16:
                        return Resources.DmtxSymbolSizeConverter_16x16;
                    case DmtxSymbolSize.Size18x18:
                        return Resources.DmtxSymbolSizeConverter_18x18;
                    case DmtxSymbolSize.Size20x20:
                        return Resources.DmtxSymbolSizeConverter_20x20;
                    case DmtxSymbolSize.Size22x22:
                        return Resources.DmtxSymbolSizeConverter_22x22;
                    case DmtxSymbolSize.Size24x24:
                        return Resources.DmtxSymbolSizeConverter_24x24;
                    case DmtxSymbolSize.Size26x26:
                        return Resources.DmtxSymbolSizeConverter_26x26;
                    case DmtxSymbolSize.Size32x32:
                        return Resources.DmtxSymbolSizeConverter_32x32;
                    case DmtxSymbolSize.Size36x36:
                        return Resources.DmtxSymbolSizeConverter_36x36;
                    case DmtxSymbolSize.Size40x40:
                        return Resources.DmtxSymbolSizeConverter_40x40;
                    case DmtxSymbolSize.Size44x44:
                        return Resources.DmtxSymbolSizeConverter_44x44;
                    case DmtxSymbolSize.Size48x48:
                        return Resources.DmtxSymbolSizeConverter_48x48;
                    case DmtxSymbolSize.Size52x52:
                        return Resources.DmtxSymbolSizeConverter_52x52;
                    case DmtxSymbolSize.Size64x64:
                        return Resources.DmtxSymbolSizeConverter_64x64;
                    case DmtxSymbolSize.Size72x72:
                        return Resources.DmtxSymbolSizeConverter_72x72;
                    case DmtxSymbolSize.Size80x80:
                        return Resources.DmtxSymbolSizeConverter_80x80;
                    case DmtxSymbolSize.Size88x88:
                        return Resources.DmtxSymbolSizeConverter_88x88;
                    case DmtxSymbolSize.Size96x96:
                        return Resources.DmtxSymbolSizeConverter_96x96;
                    case DmtxSymbolSize.Size104x104:
                        return Resources.DmtxSymbolSizeConverter_104x104;
                    case DmtxSymbolSize.Size120x120:
                        return Resources.DmtxSymbolSizeConverter_120x120;
                    case DmtxSymbolSize.Size132x132:
                        return Resources.DmtxSymbolSizeConverter_132x132;
                    case DmtxSymbolSize.Size144x144:
                        return Resources.DmtxSymbolSizeConverter_144x144;
                    case DmtxSymbolSize.Size8x18:
                        return Resources.DmtxSymbolSizeConverter_8x18;
                    case DmtxSymbolSize.Size8x32:
                        return Resources.DmtxSymbolSizeConverter_8x32;
                    case DmtxSymbolSize.Size12x26:
                        return Resources.DmtxSymbolSizeConverter_12x26;
                    case DmtxSymbolSize.Size12x36:
                        return Resources.DmtxSymbolSizeConverter_12x36;
                    case DmtxSymbolSize.Size16x36:
                        return Resources.DmtxSymbolSizeConverter_16x36;
                    case DmtxSymbolSize.Size16x48:
                        return Resources.DmtxSymbolSizeConverter_16x48;
                    // A value outside the listed members, such as an integer cast to the enum,
                    // breaks out here and receives the base converter's result instead of a
                    // caption.
                    default:
                        break;
                }
            }
            // Reached both for unhandled destination or value types and for enum values the switch
            // does not list.
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
