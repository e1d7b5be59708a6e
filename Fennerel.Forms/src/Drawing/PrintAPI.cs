using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Fennerel.Forms.Drawing
{
    /// <summary>
    /// 打印机驱动的查询和设置，经由System.Drawing.Printing（Mono下由CUPS提供）；
    /// 驱动程序自己的对话框在此没有对应物，显示它们的方法返回false。
    /// </summary>
    public static class PrintAPI
    {
        /// <summary>
        /// 打印机一个像素的长度（毫米），由其默认分辨率得出：600 dpi 为 25.4 / 600 = 0.0423 毫米。
        /// 打印机不存在或不报告分辨率时返回SizeF.Empty。
        /// </summary>
        public static SizeF GetLengthPerPixel(string printer)
        {
            // A fresh PrinterSettings is made on every call, and nothing is cached between calls.
            PrinterSettings settings = new PrinterSettings();
            settings.PrinterName = printer;
            if (settings.IsValid)
            {
                PrinterResolution resolution = settings.DefaultPageSettings.PrinterResolution;
                // Non-positive resolutions give no dpi to divide by, so they fall through to
                // Empty.
                if (resolution != null && resolution.X > 0 && resolution.Y > 0)
                {
                    return new SizeF(25.4f / resolution.X, 25.4f / resolution.Y);
                }
            }
            return SizeF.Empty;
        }

        /// <summary>
        /// 打印机上指定名称纸张的大小（毫米）；没有这种纸张时返回SizeF.Empty。
        /// </summary>
        public static SizeF GetFormSize(string printer, string form)
        {
            PrinterSettings settings = new PrinterSettings();
            settings.PrinterName = printer;
            if (settings.IsValid)
            {
                foreach (System.Drawing.Printing.PaperSize paperSize in settings.PaperSizes)
                {
                    // Exact, case-sensitive name match; with duplicate names the first paper
                    // listed wins. Sizes convert at 0.254 mm per hundredth of an inch.
                    if (paperSize.PaperName == form)
                    {
                        return new SizeF(paperSize.Width * 0.254f, paperSize.Height * 0.254f);
                    }
                }
            }
            return SizeF.Empty;
        }

        /// <summary>
        /// System.Drawing.Printing cannot add a paper form to a printer, so the printer never
        /// takes the form and the failure is reported.
        /// </summary>
        public static void SetPrintForm(string printer, string form, float width, float height)
        {
            // Always throws, whatever the arguments, so callers must catch
            // InvalidOperationException.
            throw new InvalidOperationException(Fennerel.Forms.Properties.Resources.PrintAPI_SetPaperSizeError);
        }

        /// <summary>
        /// 打印首选项是驱动程序的对话框，没有对应物。
        /// </summary>
        public static bool ShowPrintingPreferences(string printer)
        {
            // False means no dialog was shown and the settings are unchanged.
            return false;
        }

        /// <summary>
        /// 文档属性是驱动程序的对话框，没有对应物。
        /// </summary>
        public static bool ShowDocumentProperties(IWin32Window owner, string printer)
        {
            return false;
        }
    }
}
