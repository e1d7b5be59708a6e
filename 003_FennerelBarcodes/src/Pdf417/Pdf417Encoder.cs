using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Text;
using ZXing;
using ZXing.PDF417.Internal;

namespace Fennerel.Barcodes.Pdf417
{
	/// <summary>
	/// Encodes a text into a PDF417 symbol and draws it. ZXing's PDF417Writer builds the symbol;
	/// this class keeps its modules (Matrix, a row of modules for each row of the symbol) and draws
	/// them ModuleWidth wide and ModuleWidth x BarWidthRatio high, as DataMatrixElement draws a
	/// DataMatrix. Encode must be called after the settings change.
	/// </summary>
	[Obfuscation(Exclude = true, ApplyToMembers = false)]
	public class Pdf417Encoder
	{
		private string _RawCode = "";
		/// <summary> Gets or sets the text to encode.</summary>
		[Obfuscation(Exclude = true)]
		public string RawCode
		{
			get
			{
				return _RawCode;
			}
			set
			{
				_RawCode = value;
			}
		}
		private int _ErrorCorrect = -1;
		/// <summary> Gets or sets the error correction level, 0 to 8; any other value (the default,
		/// -1) lets the level follow the size of the data.</summary>
		[Obfuscation(Exclude = true)]
		public int ErrorCorrect
		{
			get
			{
				return _ErrorCorrect;
			}
			set
			{
				_ErrorCorrect = value;
			}
		}
		private int _Columns;
		/// <summary> Gets or sets the number of data columns, 1 to 30; 0 (the default) lets the encoder
		/// choose.</summary>
		[Obfuscation(Exclude = true)]
		public int Columns
		{
			get
			{
				return _Columns;
			}
			set
			{
				_Columns = value;
			}
		}
		private int _Rows;
		/// <summary> Gets or sets the number of rows, 3 to 90; 0 (the default) lets the encoder
		/// choose.</summary>
		[Obfuscation(Exclude = true)]
		public int Rows
		{
			get
			{
				return _Rows;
			}
			set
			{
				_Rows = value;
			}
		}
		private Encoding _CharacterEncoding = Encoding.UTF8;
		/// <summary> Gets or sets the encoding of the text; other than ISO-8859-1 it is named in the
		/// symbol (ECI) so that readers decode it.</summary>
		[Obfuscation(Exclude = true)]
		public Encoding CharacterEncoding
		{
			get
			{
				return _CharacterEncoding;
			}
			set
			{
				_CharacterEncoding = value;
			}
		}
		private bool[,] _Matrix;
		/// <summary> The modules of the encoded symbol, [row, column], true for dark; null until a
		/// text is encoded.</summary>
		[Obfuscation(Exclude = true)]
		public bool[,] Matrix
		{
			get
			{
				return _Matrix;
			}
		}
		/// <summary> The number of rows of the symbol.</summary>
		[Obfuscation(Exclude = true)]
		public int SymbolRows
		{
			get
			{
				return _Matrix == null ? 1 : _Matrix.GetLength(0);
			}
		}
		/// <summary> The number of modules across the symbol, start and stop patterns included.</summary>
		[Obfuscation(Exclude = true)]
		public int SymbolCols
		{
			get
			{
				return _Matrix == null ? 1 : _Matrix.GetLength(1);
			}
		}
		/// <summary>
		/// Encodes RawCode with the current settings into Matrix. An empty text leaves Matrix as it
		/// is; a text that does not fit the asked columns and rows throws a BarcodeException.
		/// </summary>
		[Obfuscation(Exclude = true)]
		public void Encode()
		{
			if (String.IsNullOrEmpty(RawCode))
			{
				return ;
			}
			Dictionary<EncodeHintType, object> hints = new Dictionary<EncodeHintType, object>();
			hints[EncodeHintType.MARGIN] = 0;
			// One matrix row for each row of the symbol; the row height is drawn from BarWidthRatio.
			hints[EncodeHintType.PDF417_ASPECT_RATIO] = PDF417AspectRatio.A1;
			hints[EncodeHintType.ERROR_CORRECTION] = ErrorCorrect >= 0 && ErrorCorrect <= 8 ? (PDF417ErrorCorrectionLevel)ErrorCorrect : PDF417ErrorCorrectionLevel.AUTO;
			hints[EncodeHintType.PDF417_DIMENSIONS] = new Dimensions(Columns > 0 ? Columns : 1, Columns > 0 ? Columns : 30, Rows > 0 ? Rows : 3, Rows > 0 ? Rows : 90);
			if (CharacterEncoding != null)
			{
				hints[EncodeHintType.CHARACTER_SET] = CharacterEncoding.WebName;
			}
			ZXing.Common.BitMatrix symbol;
			try
			{
				symbol = new ZXing.PDF417.PDF417Writer().encode(RawCode, BarcodeFormat.PDF_417, 0, 0, hints);
			}
			catch (WriterException e)
			{
				throw new BarcodeException(e.Message);
			}
			_Matrix = new bool[symbol.Height, symbol.Width];
			for (int row = 0; row < symbol.Height; row++)
			{
				for (int col = 0; col < symbol.Width; col++)
				{
					_Matrix[row, col] = symbol[col, row];
				}
			}
			if (IsFixedSize && !_FixedSize.IsEmpty)
			{
				_ModuleWidth = ((_FixedSize.Width - (Margin * 2)) / SymbolCols);
			}
		}
		private SizeF _LengthPerPixel = new SizeF(25.4F / 600, 25.4F / 600);
		/// <remarks> The length of one pixel in millimeter. The minimum value is .0042333333 mm.</remarks>
		public SizeF LengthPerPixel
		{
			get
			{
				return _LengthPerPixel;
			}
			set
			{
				if (value.Width >= 0.0042333333F && value.Height >= 0.0042333333F)
				{
					_LengthPerPixel = value;
				}
			}
		}
		private float _ModuleWidth = 0.3F;
		/// <summary> Gets or sets the width of a module in millimetres, rounded to whole pixels of
		/// LengthPerPixel.</summary>
		[Obfuscation(Exclude = true)]
		public float ModuleWidth
		{
			get
			{
				return System.Math.Max((long)((_ModuleWidth + (_ModuleWidth < 0? -0.5F: 0.5F) * LengthPerPixel.Width) / LengthPerPixel.Width) * LengthPerPixel.Width, LengthPerPixel.Width);
			}
			set
			{
				_ModuleWidth = value;
			}
		}
		private float _BarWidthRatio = 3F;
		/// <summary> Gets or sets the height of a row as a multiple of the module width.</summary>
		[Obfuscation(Exclude = true)]
		public float BarWidthRatio
		{
			get
			{
				return _BarWidthRatio;
			}
			set
			{
				if (value > 0)
				{
					_BarWidthRatio = value;
				}
			}
		}
		/// <summary> The height of a row in millimetres.</summary>
		[Obfuscation(Exclude = true)]
		public float RowHeight
		{
			get
			{
				return ModuleWidth * BarWidthRatio;
			}
		}
		private float _Margin = 0.5F;
		[Obfuscation(Exclude = true)]
		public float Margin
		{
			get
			{
				return (long)((_Margin + (_Margin < 0? -0.5F: 0.5F) * LengthPerPixel.Width) / LengthPerPixel.Width) * LengthPerPixel.Width;
			}
			set
			{
				_Margin = value;
			}
		}
		[Obfuscation(Exclude = true)]
		public float Width
		{
			get
			{
				return (SymbolCols * ModuleWidth + Margin * 2);
			}
		}
		[Obfuscation(Exclude = true)]
		public float Height
		{
			get
			{
				return (SymbolRows * RowHeight + Margin * 2);
			}
		}
		private SizeF _FixedSize;
		private bool _IsFixedSize;
		/// <summary> With IsFixedSize, the module width follows this width.</summary>
		[Obfuscation(Exclude = true)]
		public SizeF FixedSize
		{
			get
			{
				return _FixedSize;
			}
			set
			{
				if (_FixedSize != value)
				{
					_FixedSize = value;
					if (IsFixedSize && _Matrix != null && !_FixedSize.IsEmpty)
					{
						_ModuleWidth = ((_FixedSize.Width - (Margin * 2)) / SymbolCols);
					}
				}
			}
		}
		[Obfuscation(Exclude = true)]
		public bool IsFixedSize
		{
			get
			{
				return _IsFixedSize;
			}
			set
			{
				if (_IsFixedSize != value)
				{
					_IsFixedSize = value;
					if (_IsFixedSize)
					{
						_FixedSize = new SizeF(Width, Height);
					}
				}
			}
		}
		private Brush _Foreground = Brushes.Black;
		[Obfuscation(Exclude = true)]
		public Brush Foreground
		{
			get
			{
				return _Foreground;
			}
			set
			{
				_Foreground = value;
			}
		}
		private Brush _Background = Brushes.White;
		[Obfuscation(Exclude = true)]
		public Brush Background
		{
			get
			{
				return _Background;
			}
			set
			{
				_Background = value;
			}
		}
		/// <summary>
		/// Draws the symbol at the origin of the graphics: in millimetres, or with alignToPixel
		/// in whole device pixels for each module and row.
		/// </summary>
		[Obfuscation(Exclude = true)]
		public void Display(Graphics graphics, bool alignToPixel)
		{
			if (_Matrix == null)
			{
				return ;
			}
			GraphicsState graphicsTrans = graphics.Save();
			graphics.SmoothingMode = SmoothingMode.None;
			graphics.InterpolationMode = InterpolationMode.Low;
			graphics.PixelOffsetMode = PixelOffsetMode.None;
			graphics.CompositingQuality = CompositingQuality.HighSpeed;
			if (alignToPixel)
			{
				int modByPixel = System.Math.Max((int)(ModuleWidth * graphics.DpiX / 25.4 + 0.5), 1);
				int rowByPixel = System.Math.Max((int)(RowHeight * graphics.DpiY / 25.4 + 0.5), 1);
				int marginX = (int)(Margin * graphics.DpiX / 25.4 + 0.5), marginY = (int)(Margin * graphics.DpiY / 25.4 + 0.5);
				graphics.FillRectangle(Background, new Rectangle(0, 0, SymbolCols * modByPixel + marginX * 2, SymbolRows * rowByPixel + marginY * 2));
				for (int row = 0; row < SymbolRows; row++)
				{
					for (int col = 0; col < SymbolCols; col++)
					{
						if (_Matrix[row, col])
						{
							graphics.FillRectangle(Foreground, col * modByPixel + marginX, row * rowByPixel + marginY, modByPixel, rowByPixel);
						}
					}
				}
			}
			else
			{
				graphics.FillRectangle(Background, new RectangleF(0, 0, Width, Height));
				for (int row = 0; row < SymbolRows; row++)
				{
					for (int col = 0; col < SymbolCols; col++)
					{
						if (_Matrix[row, col])
						{
							graphics.FillRectangle(Foreground, col * ModuleWidth + Margin, row * RowHeight + Margin, ModuleWidth, RowHeight);
						}
					}
				}
			}
			graphics.Restore(graphicsTrans);
		}
	}
}
