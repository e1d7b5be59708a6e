using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;

namespace Fennerel
{
	/// <summary>
	/// The text calls of Graphics as .NET does them when the graphics is in millimetres (or any
	/// other page unit), for BarcodeElement, DataMatrixElement and
	/// Fennerel.Forms.Drawing.GraphicsTransform: libgdiplus (System.Drawing under Mono) takes the
	/// position and layout size of DrawString, and the size MeasureString returns, as pixels
	/// whatever the PageUnit, while it applies the world transform. There the world is moved to
	/// the position and sizes are turned between page units and pixels; on .NET Graphics is
	/// called as it is.
	/// On a page Mono prints (CUPS), a PostScript surface of libgdiplus, those pixels are points,
	/// not the printer's dots that DpiX counts, and a font comes out 96/72 of its size as on a
	/// 96 dpi screen: there the text is drawn as on such a screen, scaled by 72/96, and not
	/// clipped to its layout rectangle, which libgdiplus would take in page units.
	/// </summary>
	public static class GraphicsText
	{
		private static readonly bool libgdiplus = System.Type.GetType("Mono.Runtime") != null;

		/// <summary> Mono's printer pages, keyed by the handle of their graphics.</summary>
		private static readonly FieldInfo printerPages = libgdiplus ? typeof(Graphics).Assembly.GetType("System.Drawing.Printing.PrintingServicesUnix")?.GetField("doc_info", BindingFlags.Static | BindingFlags.NonPublic) : null;

		/// <summary> The handle of a Graphics, the key of those pages.</summary>
		private static readonly FieldInfo graphicsHandle = typeof(Graphics).GetField("nativeObject", BindingFlags.Instance | BindingFlags.NonPublic);

		public static void DrawString(Graphics graphics, string s, Font font, Brush brush, RectangleF layoutRectangle, StringFormat format)
		{
			if (!libgdiplus)
			{
				graphics.DrawString(s, font, brush, layoutRectangle, format);
				return;
			}
			GraphicsState state = graphics.Save();
			graphics.TranslateTransform(layoutRectangle.X, layoutRectangle.Y);
			graphics.ScaleTransform(PrinterScale(graphics), PrinterScale(graphics));
			if (OnPrinterPage(graphics))
			{
				format = new StringFormat(format);
				format.FormatFlags |= StringFormatFlags.NoClip;
			}
			graphics.DrawString(s, font, brush, new RectangleF(0, 0, layoutRectangle.Width * PixelsPerUnitX(graphics), layoutRectangle.Height * PixelsPerUnitY(graphics)), format);
			graphics.Restore(state);
		}

		public static void DrawString(Graphics graphics, string s, Font font, Brush brush, PointF point, StringFormat format)
		{
			DrawString(graphics, s, font, brush, point.X, point.Y, format);
		}

		public static void DrawString(Graphics graphics, string s, Font font, Brush brush, float x, float y, StringFormat format)
		{
			if (!libgdiplus)
			{
				graphics.DrawString(s, font, brush, x, y, format);
				return;
			}
			GraphicsState state = graphics.Save();
			graphics.TranslateTransform(x, y);
			graphics.ScaleTransform(PrinterScale(graphics), PrinterScale(graphics));
			graphics.DrawString(s, font, brush, 0, 0, format);
			graphics.Restore(state);
		}

		public static SizeF MeasureString(Graphics graphics, string text, Font font)
		{
			return libgdiplus ? ToPage(graphics, graphics.MeasureString(text, font)) : graphics.MeasureString(text, font);
		}

		public static SizeF MeasureString(Graphics graphics, string text, Font font, int width, StringFormat format)
		{
			if (!libgdiplus)
			{
				return graphics.MeasureString(text, font, width, format);
			}
			return ToPage(graphics, graphics.MeasureString(text, font, new SizeF(width * PixelsPerUnitX(graphics), 999999f), format));
		}

		public static SizeF MeasureString(Graphics graphics, string text, Font font, PointF origin, StringFormat format)
		{
			// The origin does not change the size.
			return libgdiplus ? ToPage(graphics, graphics.MeasureString(text, font, PointF.Empty, format)) : graphics.MeasureString(text, font, origin, format);
		}

		/// <summary> A pen as wide as the given page units: libgdiplus takes a pen's width as pixels
		/// whatever the PageUnit (the world transform still scales it), so a 0.38 mm bar would be
		/// drawn one pixel wide; there the width is turned into pixels.</summary>
		public static Pen Pen(Graphics graphics, Brush brush, float width)
		{
			return new Pen(brush, libgdiplus ? width * PixelsPerUnitX(graphics) * PrinterScale(graphics) : width);
		}

		private static SizeF ToPage(Graphics graphics, SizeF size)
		{
			return new SizeF(size.Width / PixelsPerUnitX(graphics), size.Height / PixelsPerUnitY(graphics));
		}

		private static float PixelsPerUnitX(Graphics graphics)
		{
			return PageToPixel(graphics.PageUnit, graphics.DpiX) * graphics.PageScale * (OnPrinterPage(graphics) ? 96f / graphics.DpiX : 1f);
		}

		private static float PixelsPerUnitY(Graphics graphics)
		{
			return PageToPixel(graphics.PageUnit, graphics.DpiY) * graphics.PageScale * (OnPrinterPage(graphics) ? 96f / graphics.DpiY : 1f);
		}

		private static bool OnPrinterPage(Graphics graphics)
		{
			return printerPages != null && ((Hashtable)printerPages.GetValue(null)).ContainsKey(graphicsHandle.GetValue(graphics));
		}

		/// <summary> The points a pixel of a 96 dpi screen takes on a printer page, else 1.</summary>
		private static float PrinterScale(Graphics graphics)
		{
			return OnPrinterPage(graphics) ? 72f / 96f : 1f;
		}

		/// <summary> The device pixels in one page unit at the given resolution (Display counts as
		/// pixels, as on a screen).</summary>
		public static float PageToPixel(GraphicsUnit unit, float dpi)
		{
			switch (unit)
			{
				case GraphicsUnit.Point:
					return dpi / 72f;
				case GraphicsUnit.Inch:
					return dpi;
				case GraphicsUnit.Document:
					return dpi / 300f;
				case GraphicsUnit.Millimeter:
					return dpi / 25.4f;
				default:
					return 1f;
			}
		}
	}
}
