using System;
using System.Collections.Generic;
using System.Reflection;
using ZXing;
using ZXing.PDF417.Internal;

namespace Fennerel.Barcodes.Pdf417
{
	/// <summary>
	/// Encodes a text into a PDF417 symbol and draws it. ZXing's PDF417Writer builds the symbol;
	/// MatrixEncoder keeps its modules (Matrix, a row of modules for each row of the symbol) and
	/// draws them ModuleWidth wide and ModuleWidth x BarWidthRatio high. Encode must be called
	/// after the settings change.
	/// </summary>
	[Obfuscation(Exclude = true, ApplyToMembers = false)]
	public class Pdf417Encoder : MatrixEncoder
	{
		public Pdf417Encoder()
			: base(0.3F)
		{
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
		/// <summary>
		/// Encodes RawCode with the current settings into Matrix. An empty text leaves Matrix as it
		/// is; a text that does not fit the asked columns and rows throws a BarcodeException.
		/// </summary>
		[Obfuscation(Exclude = true)]
		public override void Encode()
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
			SetMatrix(symbol.Height, symbol.Width, (row, col) => symbol[col, row]);
		}
		/// <summary> Gets or sets the width of a module in millimetres, rounded to whole pixels of
		/// LengthPerPixel.</summary>
		[Obfuscation(Exclude = true)]
		public float ModuleWidth
		{
			get
			{
				return ModuleLength;
			}
			set
			{
				ModuleLength = value;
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
		protected override float RowLength
		{
			get
			{
				return RowHeight;
			}
		}
	}
}
