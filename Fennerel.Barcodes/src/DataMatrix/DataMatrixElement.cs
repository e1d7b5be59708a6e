/*
 * Wraps a DmtxEncode instance to turn a text string into a Data Matrix symbol and paint it onto a
 * Graphics surface. Callers set RawCode, the scheme, the size request and the character encoding,
 * then call Encode, then Display. SymbolRows, SymbolCols and EncodingArray read the encoder's
 * region and message, so drawing reflects the last successful Encode. Lengths are in millimeters:
 * ModuleSize and Margin are snapped to multiples of LengthPerPixel, and Width and Height follow
 * from them. A static flag set by Register decides whether a red text overlay is drawn over the
 * symbols of every instance.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using Fennerel.Barcodes.Properties;
using System.Reflection;

namespace Fennerel.Barcodes.DataMatrix
{
	[Obfuscation(Exclude = true, ApplyToMembers = false)]
	public class DataMatrixElement
	{
 		/// <summary> Gets or sets source string.</summary>
		/// <returns> The raw source string.</returns>
		/// <remarks> Set this property to provides the DataMatrixCode with string containing source data,
		/// Note that this property must not set the null value.</remarks>
		private string _RawCode = "";
		[Obfuscation(Exclude = true)]
		public byte[] EncodingArray
		{
			get
			{
				// Null until the encoder has produced a message; Display treats null as nothing to
				// draw.
				if (this.mainDMEncode == null || this.mainDMEncode.Message == null)
				{
					return null;
				}
				return this.mainDMEncode.Message.Array;
			}
		}
		[Obfuscation(Exclude = true)]
		public string RawCode
		{
			get
			{
				return _RawCode;
			}
			set
			{
				if (_RawCode != value)
				{
					_RawCode = value;
				}
			}
		}
		private DmtxScheme _SymbolType;
		/// <summary> Gets or sets the encoding scheme.</summary>
		/// <returns> The encoding scheme.</returns>
		[Obfuscation(Exclude = true)]
		public DmtxScheme SymbolType
		{
			get
			{
				return _SymbolType;
			}
			set
			{
				if (_SymbolType != value)
				{
					_SymbolType = value;
				}
			}
		}
		private DmtxSymbolSize _SymbolSize = DmtxSymbolSize.SizeSquareAuto;
		/// <summary> Gets or sets the symbol size.</summary>
		/// <returns> The symbol size.</returns>
		[Obfuscation(Exclude = true)]
		public DmtxSymbolSize SymbolSize
		{
			get
			{
				return _SymbolSize;
			}
			set
			{
				if (_SymbolSize != value)
				{
					_SymbolSize = value;
				}
			}
		}
		private Encoding _CharacterEncoding = Encoding.UTF8;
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
		private SizeF _FixedSize;
		private bool _IsFixedSize;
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
					// Only the width drives the module size. For example, width 20 mm, margin
					// 0.508 mm and 18 columns give (20 - 1.016) / 18 ≈ 1.055 mm, before the getter
					// snaps it to pixels.
					if (IsFixedSize && SymbolCols > 0 && !_FixedSize.IsEmpty)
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
						// Turning fixed size on freezes the current computed Width and Height as
						// the target, so later encodes keep the outer size rather than the module
						// size.
						_FixedSize = new SizeF(Width, Height);
					}
				}
			}
		}
		/// <summary>
		/// encode barcode bitwise pattern of raw code
		/// </summary>
		[Obfuscation(Exclude = true)]
		public void Encode()
		{
			// Null or empty input returns early and leaves the previous symbol and its message in
			// place.
			if (String.IsNullOrEmpty(RawCode))
			{
				return ;
			}
			mainDMEncode.Scheme = SymbolType;
			mainDMEncode.SizeIdxRequest = SymbolSize;
			mainDMEncode.EncodeDataMatrix(null, null, CharacterEncoding.GetBytes(RawCode));
			// Repeated after encoding because the new symbol can have a different column count.
			if (IsFixedSize && SymbolCols > 0 && !_FixedSize.IsEmpty)
			{
				_ModuleSize = ((_FixedSize.Width - (Margin * 2)) / SymbolCols);
			}
		}

        private DmtxEncode mainDMEncode = new DmtxEncode();
		/// <summary>
		/// Default is one dot at 600 DPI, 25.4 / 600 ≈ 0.0423 mm.
		/// </summary>
		private SizeF _LengthPerPixel = new SizeF(25.4F / 600, 25.4F / 600);
		/// <remarks> The length of one pixel in millimeter.  The minimum value is .0042333333 mm.</remarks>
		/// <returns> The size of a Single dot in millimeter.</returns>
		public SizeF LengthPerPixel
		{
			get
			{
				return _LengthPerPixel;
			}
			set
			{
				// If either dimension is below the floor, the value is ignored and the old one is
				// kept.
				if (value.Width >= 0.0042333333F && value.Height >= 0.0042333333F)
				{
					_LengthPerPixel = value;
				}
			}
		}
		/// <param name="graphics">指定要显示的 Graphics 对象
		/// </param>
		[Obfuscation(Exclude = true)]
		public void Display(Graphics graphics, bool alignToPixel)
		{
			if (EncodingArray == null)
			{
				return ;
			}
			// Rendering modes are changed only between Save and Restore, so the caller's Graphics
			// settings come back unchanged; smoothing is off to keep module edges hard.
			GraphicsState graphicsTrans = graphics.Save();
			graphics.SmoothingMode = SmoothingMode.None;
			graphics.InterpolationMode = InterpolationMode.Low;
			graphics.PixelOffsetMode = PixelOffsetMode.None;
			graphics.CompositingQuality = CompositingQuality.HighSpeed;
			if (alignToPixel)
			{
				AlignToPixelDisplay(graphics);
			}
			else
			{
				DefauteDisplay(graphics);
			}
			graphics.Restore(graphicsTrans);
		}
		
		private void AlignToPixelDisplay(Graphics graphics)
		{
			// Converts millimeters to whole device pixels, using DpiX for both axes and at least
			// one pixel per module. ModuleSize 1.016 mm at 96 DPI gives 3.84 + 0.5, truncated to 4
			// px; Margin 0.508 mm gives 2 px.
			int modByPixel = System.Math.Max((int)(this.ModuleSize * graphics.DpiX / 25.4 + 0.5), 1), marginByPixel = (int)(Margin * graphics.DpiX / 25.4 + 0.5);
			int height = SymbolCols * modByPixel + marginByPixel * 2, width = SymbolRows * modByPixel + marginByPixel * 2; // need to calcutate it, if this is a "Fixed Size" barcode.
			graphics.FillRectangle(this.Background, new Rectangle(0, 0, height, width));
			for (int row = 0; row < SymbolRows; row++)
			{
				for (int col = 0; col < SymbolCols; col++)
				{
					// Row 0 is the bottom of the symbol, so rows are flipped when mapped to the y
					// axis.
					if ((mainDMEncode.Message.SymbolModuleStatus(mainDMEncode.Region.SizeIdx, row, col) & DmtxConstants.DmtxModuleOn) != 0)
					{
						graphics.FillRectangle(this.Foreground, col * modByPixel + marginByPixel, (SymbolRows - row - 1) * modByPixel + marginByPixel, modByPixel, modByPixel);
                    }
				}
			}
			// Without a verified signature from Register, the resource text is drawn centered in
			// red over the symbol.
			if (!successful)
			{
				StringFormat sf = new StringFormat();
				sf.Alignment = StringAlignment.Center;
				sf.LineAlignment = StringAlignment.Center;
				GraphicsText.DrawString(graphics, Resources.Barcode_Unregistered, new Font(Resources.Barcode_Font, 12), Brushes.Red, new Rectangle(0, 0, height, width), sf);
			}

		}
		private void DefauteDisplay(Graphics graphics)
		{
			// Draws in the Graphics object's current units using the snapped ModuleSize and
			// Margin, so module edges may fall between device pixels.
			graphics.FillRectangle(this.Background, new RectangleF(0, 0, Width, Height));
			for (int row = 0; row < SymbolRows; row++)
			{
				for (int col = 0; col < SymbolCols; col++)
				{
					if ((mainDMEncode.Message.SymbolModuleStatus(mainDMEncode.Region.SizeIdx, row, col) & DmtxConstants.DmtxModuleOn) != 0)
					{
						graphics.FillRectangle(this.Foreground, col * ModuleSize + Margin, (SymbolRows - row - 1) * ModuleSize + Margin, ModuleSize, ModuleSize);
                    }
				}
			}
			if (!successful)
			{
				StringFormat sf = new StringFormat();
				sf.Alignment = StringAlignment.Center;
				sf.LineAlignment = StringAlignment.Center;
				GraphicsText.DrawString(graphics, Resources.Barcode_Unregistered, new Font(Resources.Barcode_Font, 12), Brushes.Red, new RectangleF(0, 0, Width, Height), sf);
			}
		}
		/// <summary>
		/// Static, so one Register call affects drawing for all instances.
		/// </summary>
		static private bool successful = false;
		
		[Obfuscation(Exclude = true)]
		public static void  Register(string signature)
		{
			try
			{
				RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
				// The signature is checked with PKCS#1 v1.5 over a SHA-1 hash of the ASCII bytes
				// of this class name joined to an assembly's simple name.
				rsa.FromXmlString("<RSAKeyValue><Modulus>zcao0k1GlQbnymdSPKF0f51ct0fKV6BK2x+kvsXGpXvllh/NDBk41Y9seq/uvma5</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>");
				RSAPKCS1SignatureDeformatter s = new RSAPKCS1SignatureDeformatter(rsa);
				s.SetHashAlgorithm("SHA1");
				byte[] signedInput = Convert.FromBase64String(signature);
				SHA1Managed hasher = new SHA1Managed();
				string entryName = typeof(DataMatrixElement).Name;
				Assembly entryAssemb = Assembly.GetEntryAssembly();
				// The entry assembly is tried first; if there is none, or its name does not
				// verify, the calling assembly's name is tried.
				if (entryAssemb != null)
				{
					byte[] hashedValue = hasher.ComputeHash(Encoding.ASCII.GetBytes(entryName + entryAssemb.GetName().Name));
					successful = s.VerifySignature(hashedValue, signedInput);
				}
				if (!successful)
				{
					entryAssemb = Assembly.GetCallingAssembly();
					byte[] hashedValue = hasher.ComputeHash(Encoding.ASCII.GetBytes(entryName + entryAssemb.GetName().Name));
					successful = s.VerifySignature(hashedValue, signedInput);
				}
			}
			catch
			{
				// Any failure, such as a string that is not valid Base64, leaves the flag false
				// and the overlay enabled.
				successful = false;
			}
		}

		
		private float _Margin = 0.5F;
		[Obfuscation(Exclude = true)]
		public float Margin
		{
			get
			{
				// Rounds the stored margin to the nearest multiple of LengthPerPixel.Width, with
				// halves rounded away from zero. At the default 0.0423 mm pitch, 0.5 mm is 11.81 +
				// 0.5, truncated to 12 pixels, so 0.508 mm.
				return (long)((_Margin + (_Margin < 0? -0.5F: 0.5F) * LengthPerPixel.Width) / LengthPerPixel.Width) * LengthPerPixel.Width;
			}
			set
			{
				_Margin = value;
			}
		}
		[Obfuscation(Exclude = true)]
		public float Height
		{
			get
			{
				// Height and Width both include a margin on each side.
				return (SymbolRows * ModuleSize + Margin * 2);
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
		private float _ModuleSize = 1;
		[Obfuscation(Exclude = true)]
		public float ModuleSize
		{
			get
			{
				// Same snapping as Margin, but never below one pixel length; the default 1 mm
				// becomes 24 × 0.0423 = 1.016 mm.
				return System.Math.Max((long)((_ModuleSize + (_ModuleSize < 0? -0.5F: 0.5F) * LengthPerPixel.Width) / LengthPerPixel.Width) * LengthPerPixel.Width, LengthPerPixel.Width);
			}
			set
			{
				if (_ModuleSize != value)
				{
					_ModuleSize = value;
				}
			}
		}
		private System.Drawing.Brush _Foreground = System.Drawing.Brushes.Black;
		[Obfuscation(Exclude = true)]
		public System.Drawing.Brush Foreground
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
		private System.Drawing.Brush _Background = System.Drawing.Brushes.White;
		[Obfuscation(Exclude = true)]
		public System.Drawing.Brush Background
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
		[Obfuscation(Exclude = true)]
		public int SymbolCols
		{
			get
			{
				if (mainDMEncode == null || mainDMEncode.Region == null)
				{
					// Before the encoder has a region both counts are 1, so Width and Height
					// describe a single module plus margins.
					return 1;
				}
				return mainDMEncode.Region.SymbolCols;
			}
		}
		[Obfuscation(Exclude = true)]
		public int SymbolRows
		{
			get
			{
				if (mainDMEncode == null || mainDMEncode.Region == null)
				{
					return 1;
				}
				return mainDMEncode.Region.SymbolRows;
			}
		}
	}
}
