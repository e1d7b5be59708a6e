using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Text;
using Fennerel.Barcodes.Properties;
using ZXing;
using ZXing.QrCode.Internal;

namespace Fennerel.Barcodes.QRCode
{
	/// <summary>
	/// Encodes a text into a QR code and draws it. ZXing's QR encoder builds the symbol; this class
	/// keeps its modules (Matrix) and draws them ModuleSize wide, as DataMatrixElement draws a
	/// DataMatrix. Encode must be called after the settings change.
	/// </summary>
	[Obfuscation(Exclude = true, ApplyToMembers = false)]
	public class QRCodeEncoder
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
		private int _Version;
		/// <summary> Gets or sets the version (size) of the symbol, 1 (21 x 21 modules) to 40
		/// (177 x 177); 0 (the default) takes the smallest that holds the text.</summary>
		[Obfuscation(Exclude = true)]
		public int Version
		{
			get
			{
				return _Version;
			}
			set
			{
				_Version = value;
			}
		}
		private QRCodeErrorCorrect _ErrorCorrect = QRCodeErrorCorrect.M;
		[Obfuscation(Exclude = true)]
		public QRCodeErrorCorrect ErrorCorrect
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
		private Encoding _CharacterEncoding = Encoding.UTF8;
		/// <summary> Gets or sets the encoding of text that is written as bytes; it is named in the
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
		/// <summary> The number of modules on a side of the symbol.</summary>
		[Obfuscation(Exclude = true)]
		public int SymbolCols
		{
			get
			{
				return _Matrix == null ? 1 : _Matrix.GetLength(1);
			}
		}
		[Obfuscation(Exclude = true)]
		public int SymbolRows
		{
			get
			{
				return _Matrix == null ? 1 : _Matrix.GetLength(0);
			}
		}
		/// <summary>
		/// Encodes RawCode with the current settings into Matrix. An empty text leaves Matrix as it
		/// is; a text that does not fit the asked version (or any) throws a BarcodeException.
		/// </summary>
		[Obfuscation(Exclude = true)]
		public void Encode()
		{
			if (String.IsNullOrEmpty(RawCode))
			{
				return ;
			}
			Dictionary<EncodeHintType, object> hints = new Dictionary<EncodeHintType, object>();
			if (Version > 0)
			{
				hints[EncodeHintType.QR_VERSION] = Version;
			}
			if (CharacterEncoding != null)
			{
				hints[EncodeHintType.CHARACTER_SET] = CharacterEncoding.WebName;
			}
			ErrorCorrectionLevel[] levels = { ErrorCorrectionLevel.L, ErrorCorrectionLevel.M, ErrorCorrectionLevel.Q, ErrorCorrectionLevel.H };
			ByteMatrix symbol;
			try
			{
				symbol = ZXing.QrCode.Internal.Encoder.encode(RawCode, levels[(int)ErrorCorrect], hints).Matrix;
			}
			catch (WriterException e)
			{
				throw new BarcodeException(Version > 0 ? String.Format(Resources.QRCodeEncoder_VersionTooSmall, Version) : e.Message);
			}
			_Matrix = new bool[symbol.Height, symbol.Width];
			for (int row = 0; row < symbol.Height; row++)
			{
				for (int col = 0; col < symbol.Width; col++)
				{
					_Matrix[row, col] = symbol[col, row] == 1;
				}
			}
			if (IsFixedSize && !_FixedSize.IsEmpty)
			{
				_ModuleSize = ((_FixedSize.Width - (Margin * 2)) / SymbolCols);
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
		private float _ModuleSize = 1;
		/// <summary> Gets or sets the side of a module in millimetres, rounded to whole pixels of
		/// LengthPerPixel.</summary>
		[Obfuscation(Exclude = true)]
		public float ModuleSize
		{
			get
			{
				return System.Math.Max((long)((_ModuleSize + (_ModuleSize < 0? -0.5F: 0.5F) * LengthPerPixel.Width) / LengthPerPixel.Width) * LengthPerPixel.Width, LengthPerPixel.Width);
			}
			set
			{
				_ModuleSize = value;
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
				return (SymbolCols * ModuleSize + Margin * 2);
			}
		}
		[Obfuscation(Exclude = true)]
		public float Height
		{
			get
			{
				return (SymbolRows * ModuleSize + Margin * 2);
			}
		}
		private SizeF _FixedSize;
		private bool _IsFixedSize;
		/// <summary> With IsFixedSize, the module size follows this width.</summary>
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
						_ModuleSize = ((_FixedSize.Width - (Margin * 2)) / SymbolCols);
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
		/// in whole device pixels for each module.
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
				int modByPixel = System.Math.Max((int)(ModuleSize * graphics.DpiX / 25.4 + 0.5), 1), marginByPixel = (int)(Margin * graphics.DpiX / 25.4 + 0.5);
				graphics.FillRectangle(Background, new Rectangle(0, 0, SymbolCols * modByPixel + marginByPixel * 2, SymbolRows * modByPixel + marginByPixel * 2));
				for (int row = 0; row < SymbolRows; row++)
				{
					for (int col = 0; col < SymbolCols; col++)
					{
						if (_Matrix[row, col])
						{
							graphics.FillRectangle(Foreground, col * modByPixel + marginByPixel, row * modByPixel + marginByPixel, modByPixel, modByPixel);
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
							graphics.FillRectangle(Foreground, col * ModuleSize + Margin, row * ModuleSize + Margin, ModuleSize, ModuleSize);
						}
					}
				}
			}
			graphics.Restore(graphicsTrans);
		}
	}
}
