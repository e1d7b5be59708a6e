using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using Fennerel.Barcodes.Properties;
using ZXing;
using ZXing.QrCode.Internal;

namespace Fennerel.Barcodes.QRCode
{
	/// <summary>
	/// Encodes a text into a QR code and draws it. ZXing's QR encoder builds the symbol;
	/// MatrixEncoder keeps its modules (Matrix) and draws them ModuleSize wide. Encode must be
	/// called after the settings change.
	/// </summary>
	[Obfuscation(Exclude = true, ApplyToMembers = false)]
	public class QRCodeEncoder : MatrixEncoder
	{
		public QRCodeEncoder()
			: base(1)
		{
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
		/// <summary>
		/// Encodes RawCode with the current settings into Matrix. An empty text leaves Matrix as it
		/// is; a text that does not fit the asked version (or any) throws a BarcodeException.
		/// </summary>
		[Obfuscation(Exclude = true)]
		public override void Encode()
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
			SetMatrix(symbol.Height, symbol.Width, (row, col) => symbol[col, row] == 1);
		}
		/// <summary> Gets or sets the side of a module in millimetres, rounded to whole pixels of
		/// LengthPerPixel.</summary>
		[Obfuscation(Exclude = true)]
		public float ModuleSize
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
		/// <summary> As DataMatrixElement: square modules, rows and margins counted in pixels
		/// across.</summary>
		protected override float RowDpi(Graphics graphics)
		{
			return graphics.DpiX;
		}
	}
}
