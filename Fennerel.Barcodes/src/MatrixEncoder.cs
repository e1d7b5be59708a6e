using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Text;

namespace Fennerel.Barcodes
{
	/// <summary>
	/// What Pdf417Encoder and QRCodeEncoder share: the text, the modules of the encoded symbol
	/// (Matrix), their size in millimetres rounded to whole pixels of LengthPerPixel, the margin,
	/// the fixed size and the drawing, as DataMatrixElement draws a DataMatrix. A module is
	/// ModuleLength wide and RowLength high.
	/// </summary>
	[Obfuscation(Exclude = true, ApplyToMembers = false)]
	public abstract class MatrixEncoder
	{
		protected MatrixEncoder(float moduleLength)
		{
			_ModuleLength = moduleLength;
		}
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
		private Encoding _CharacterEncoding = Encoding.UTF8;
		/// <summary> Gets or sets the encoding of the text; it is named in the symbol (ECI) so that
		/// readers decode it.</summary>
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
		/// <summary> The number of modules across the symbol.</summary>
		[Obfuscation(Exclude = true)]
		public int SymbolCols
		{
			get
			{
				return _Matrix == null ? 1 : _Matrix.GetLength(1);
			}
		}
		/// <summary>
		/// Encodes RawCode with the current settings into Matrix.
		/// </summary>
		[Obfuscation(Exclude = true)]
		public abstract void Encode();
		/// <summary>
		/// Keeps the encoded symbol, rows by cols modules, isDark(row, col) true for a dark one;
		/// with IsFixedSize the module length follows the fixed width.
		/// </summary>
		protected void SetMatrix(int rows, int cols, Func<int, int, bool> isDark)
		{
			_Matrix = new bool[rows, cols];
			for (int row = 0; row < rows; row++)
			{
				for (int col = 0; col < cols; col++)
				{
					_Matrix[row, col] = isDark(row, col);
				}
			}
			if (IsFixedSize && !_FixedSize.IsEmpty)
			{
				_ModuleLength = ((_FixedSize.Width - (Margin * 2)) / SymbolCols);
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
		private float _ModuleLength;
		/// <summary> The width of a module in millimetres, rounded to whole pixels of
		/// LengthPerPixel.</summary>
		protected float ModuleLength
		{
			get
			{
				return System.Math.Max((long)((_ModuleLength + (_ModuleLength < 0? -0.5F: 0.5F) * LengthPerPixel.Width) / LengthPerPixel.Width) * LengthPerPixel.Width, LengthPerPixel.Width);
			}
			set
			{
				_ModuleLength = value;
			}
		}
		/// <summary> The height of a row of modules in millimetres; the module width.</summary>
		protected virtual float RowLength
		{
			get
			{
				return ModuleLength;
			}
		}
		/// <summary> The resolution that counts the pixels of the rows and of the margin above and
		/// below in Display with alignToPixel.</summary>
		protected virtual float RowDpi(Graphics graphics)
		{
			return graphics.DpiY;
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
				return (SymbolCols * ModuleLength + Margin * 2);
			}
		}
		[Obfuscation(Exclude = true)]
		public float Height
		{
			get
			{
				return (SymbolRows * RowLength + Margin * 2);
			}
		}
		private SizeF _FixedSize;
		private bool _IsFixedSize;
		/// <summary> With IsFixedSize, the module length follows this width.</summary>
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
						_ModuleLength = ((_FixedSize.Width - (Margin * 2)) / SymbolCols);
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
				int modByPixel = System.Math.Max((int)(ModuleLength * graphics.DpiX / 25.4 + 0.5), 1);
				int rowByPixel = System.Math.Max((int)(RowLength * RowDpi(graphics) / 25.4 + 0.5), 1);
				int marginX = (int)(Margin * graphics.DpiX / 25.4 + 0.5), marginY = (int)(Margin * RowDpi(graphics) / 25.4 + 0.5);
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
							graphics.FillRectangle(Foreground, col * ModuleLength + Margin, row * RowLength + Margin, ModuleLength, RowLength);
						}
					}
				}
			}
			graphics.Restore(graphicsTrans);
		}
	}
}
