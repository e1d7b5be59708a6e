using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using Fennerel.Comment;

namespace Fennerel.Forms.Drawing
{
    /// <summary>
    /// 纸张大小，宽和高以毫米为单位；可隐式转换为以百分之一英寸为单位的System.Drawing.Printing.PaperSize
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DescriptionByCulture("PaperSize_Description", ClassName = "Fennerel.Forms.Properties.Resources, Fennerel.Forms")]
    [Obfuscation(Exclude = true)]
    public class PaperSize
    {
        private float _Width;
        private float _Height;
        private string _PaperName;
        private string _PrinterName;
        private int _RawKind;

        /// <summary>
        /// Leaves the size at zero, the names null and RawKind zero.
        /// </summary>
        public PaperSize()
        {
        }

        /// <summary>
        /// A4 gives 210 x 297 mm; Custom leaves the size at zero.
        /// </summary>
        public PaperSize(PageType type)
            : this((int)type)
        {
            // For every type, RawKind takes the enum's numeric value; only A4 also gets a size and
            // a name.
            if (type == PageType.A4)
            {
                _Width = 210f;
                _Height = 297f;
                _PaperName = PageType.A4.ToString();
            }
        }

        public PaperSize(int rawKind)
        {
            _RawKind = rawKind;
        }

        /// <summary>
        /// 自定义大小的纸张（毫米）
        /// </summary>
        public PaperSize(SizeF size)
        {
            // RawKind stays zero; the name is the localized custom label.
            _Width = size.Width;
            _Height = size.Height;
            _PaperName = Fennerel.Forms.Properties.Resources.PaperSize_Custom;
        }

        /// <summary>
        /// 打印机的纸张，宽和高由百分之一英寸转为毫米（827 -> 210.058）
        /// </summary>
        public PaperSize(System.Drawing.Printing.PaperSize paperSize)
        {
            // Converts at 0.254 mm per hundredth of an inch; the name and RawKind come from the
            // printer's paper.
            _Width = paperSize.Width * 0.254f;
            _Height = paperSize.Height * 0.254f;
            _PaperName = paperSize.PaperName;
            _RawKind = paperSize.RawKind;
        }

        [DescriptionByCulture("PaperSize_Width_Description", ClassName = "Fennerel.Forms.Properties.Resources, Fennerel.Forms")]
        [DisplayNameByCulture("PaperSize_Width_DisplayName", ClassName = "Fennerel.Forms.Properties.Resources, Fennerel.Forms")]
        public float Width
        {
            // No range check, so zero or negative sizes are kept; the same holds for Height.
            get { return _Width; }
            set { _Width = value; }
        }

        [DescriptionByCulture("PaperSize_Height_Description", ClassName = "Fennerel.Forms.Properties.Resources, Fennerel.Forms")]
        [DisplayNameByCulture("PaperSize_Height_DisplayName", ClassName = "Fennerel.Forms.Properties.Resources, Fennerel.Forms")]
        public float Height
        {
            get { return _Height; }
            set { _Height = value; }
        }

        [DescriptionByCulture("PaperSize_PaperName_Description", ClassName = "Fennerel.Forms.Properties.Resources, Fennerel.Forms")]
        [DisplayNameByCulture("PaperSize_PaperName_DisplayName", ClassName = "Fennerel.Forms.Properties.Resources, Fennerel.Forms")]
        public string PaperName
        {
            get { return _PaperName; }
            set { _PaperName = value; }
        }

        [DescriptionByCulture("PaperSize_PrinterName_Description", ClassName = "Fennerel.Forms.Properties.Resources, Fennerel.Forms")]
        [DisplayNameByCulture("PaperSize_PrinterName_DisplayName", ClassName = "Fennerel.Forms.Properties.Resources, Fennerel.Forms")]
        public string PrinterName
        {
            get { return _PrinterName; }
            set { _PrinterName = value; }
        }

        /// <summary>
        /// Set only by the constructors, and hidden from the property grid.
        /// </summary>
        [Browsable(false)]
        public int RawKind
        {
            get { return _RawKind; }
        }

        [DescriptionByCulture("PaperSize_Kind_Description", ClassName = "Fennerel.Forms.Properties.Resources, Fennerel.Forms")]
        [DisplayNameByCulture("PaperSize_Kind_DisplayName", ClassName = "Fennerel.Forms.Properties.Resources, Fennerel.Forms")]
        public System.Drawing.Printing.PaperKind Kind
        {
            // Any int casts, so a RawKind with no named PaperKind member still yields a value.
            get { return (System.Drawing.Printing.PaperKind)_RawKind; }
        }

        /// <summary>
        /// Millimetres become hundredths of an inch, rounded: 210 x 297 gives 827 x 1169.
        /// </summary>
        public static implicit operator System.Drawing.Printing.PaperSize(PaperSize paperSize)
        {
            // A null paperSize throws NullReferenceException here. Math.Round rounds halves to
            // even, and 210.058 gives back 827, so a round trip keeps the printer's value.
            System.Drawing.Printing.PaperSize result = new System.Drawing.Printing.PaperSize(paperSize.PaperName,
                (int)System.Math.Round(paperSize.Width / 0.254f), (int)System.Math.Round(paperSize.Height / 0.254f));
            result.RawKind = paperSize.RawKind;
            return result;
        }

        public override string ToString()
        {
            // Numbers use the current culture, so A4 shows as "A4 (210 x 297)". A null name leaves
            // just the size in brackets.
            return string.Format("{0} ({1} x {2})", PaperName, Width, Height);
        }
    }
}
