/*
 * Renders a linear or postal barcode, with optional readable text, onto a GDI+ Graphics, a Bitmap
 * or an image file. Setting EncodedType creates the matching IBarcode encoder. Setting RawCode
 * afterwards validates the value through that encoder and caches its module string in Encoding.
 * Lengths are in millimetres and are snapped to the LengthPerPixel grid. Display then draws them
 * either directly in Graphics units (DefauteDisplay, DrawCode, DrawCodeDefault) or after
 * converting each length once to whole device pixels (AlignToPixelDisplay and its AlignToPixel*
 * helpers). A static flag set by Register, shared by every instance, decides whether a red notice
 * is drawn over the result.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using Fennerel.Barcodes.Properties;

namespace Fennerel.Barcodes
{
		/// <summary>
		/// Owns one encoder at a time through InlineBarcode. Most size and text properties read
		/// through to it and fall back to fixed values (width 30, height 20, blanks 0, empty
		/// strings) while it is null. Because of this, EncodedType has to be set before RawCode,
		/// Height or CharacterTemplate have any lasting effect.
		/// </summary>
		[Obfuscation(Exclude = true, ApplyToMembers = false)]
		public class BarcodeElement
		{
				/// <summary>
				/// Initializes a new instance of the BarcodeElement class.
				/// </summary>
				public BarcodeElement()
				{
				}

				#region properties

				/// <summary>
				/// Horizontal placement of the text line laid out character by character
				/// (DrawCodeDefault and AlignToPixelDrawCodeDefault). The fixed digit rows for
				/// UPC-A, UPC-E, EAN-13, JAN-13, EAN-8 and the lower ISBN row don't read it.
				/// </summary>
				private Alignment _CodeAlignment = Alignment.Center;

				[Obfuscation(Exclude = true)]
				public Alignment CodeAlignment
				{
						get { return this._CodeAlignment; }
						set
						{
								if (this._CodeAlignment != value)
								{
										this._CodeAlignment = value;
								}
						}
				}

				/// <summary>
				/// Bottom puts the text band along the lower edge; any other value places it at the
				/// top. The UPC/EAN digit rows are always at the bottom and the ISBN text line is
				/// always at the top, whatever this holds.
				/// </summary>
				private BarcodeCodePosition _CodePosition = BarcodeCodePosition.Bottom;

				[Obfuscation(Exclude = true)]
				public BarcodeCodePosition CodePosition
				{
						get { return this._CodePosition; }
						set
						{
								if (this._CodePosition != value)
								{
										this._CodePosition = value;
								}
						}
				}

				/// <summary>
				/// Only EncodedType's setter assigns this, and each time it replaces the encoder
				/// with a fresh instance. The old encoder's raw code, height and character template
				/// are therefore not carried over to the new one.
				/// </summary>
				internal IBarcode InlineBarcode
				{
						get
						{
								return this._InlineBarcode;
						}
						set
						{
								if (this._InlineBarcode != value)
								{
										this._InlineBarcode = value;
								}
						}
				}

				/// <summary>
				/// Starts at the enum's default value with no encoder. Until EncodedType is
				/// assigned, RawCode reads as empty, Encoding stays empty and Display returns
				/// without drawing.
				/// </summary>
				private BarcodeType _EncodedType;

				[Obfuscation(Exclude = true)]
				public BarcodeType EncodedType
				{
						get { return this._EncodedType; }
						set
						{
								// Assigning the type already in use neither throws nor replaces
								// the encoder, so the current raw code and height survive.
								if (this._EncodedType != value)
								{
										// UnSpecified is rejected before anything changes, leaving
										// the previous type and encoder in place.
										if (value == BarcodeType.UnSpecified)
										{
												throw new BarcodeException(Resources.BarcodeElement_UnSpecifiedEncodingType);
										}
										// Several type names share one encoder: UCC12 maps to
										// UPCA, UCC13 to EAN13, Industrial2of5 to Standard2of5,
										// LOGMARS to Code39, Bookland to ISBN and USD8 to Code11.
										// The MSI variants pass the chosen type into a single MSI
										// encoder, and Code128 A, B and C fix the subset through
										// the constructor.
										switch (value)
										{
												case BarcodeType.UPCA:
												case BarcodeType.UCC12: this.InlineBarcode = new UPCA(); break;
												case BarcodeType.EAN13:
												case BarcodeType.UCC13: this.InlineBarcode = new EAN13(); break;
												case BarcodeType.Interleaved2of5: this.InlineBarcode = new Interleaved2of5(); break;
												case BarcodeType.Standard2of5:
												case BarcodeType.Industrial2of5: this.InlineBarcode = new Standard2of5(); break;
												case BarcodeType.Code39:
												case BarcodeType.LOGMARS: this.InlineBarcode = new Code39(); break;
												// The same Code39 encoder, switched to its extended
												// character set by the constructor flag.
												case BarcodeType.Code39Extended: this.InlineBarcode = new Code39(true); break;
												case BarcodeType.Codabar: this.InlineBarcode = new Codabar(); break;
												case BarcodeType.PostNet: this.InlineBarcode = new Postnet(); break;
												case BarcodeType.Bookland:
												case BarcodeType.ISBN: this.InlineBarcode = new ISBN(); break;
												case BarcodeType.JAN13: this.InlineBarcode = new JAN13(); break;
												case BarcodeType.UPCSupplemental2Digit: this.InlineBarcode = new UPCSupplement2(); break;
												case BarcodeType.MSIMod10:
												case BarcodeType.MSI2Mod10:
												case BarcodeType.MSIMod11:
												case BarcodeType.MSIMod11Mod10:
												case BarcodeType.ModifiedPlessey:
														this.InlineBarcode = new MSI(value);
														break;
												case BarcodeType.UPCSupplemental5Digit: this.InlineBarcode = new UPCSupplement5(); break;
												case BarcodeType.UPCE: this.InlineBarcode = new UPCE(); break;
												case BarcodeType.EAN8: this.InlineBarcode = new EAN8(); break;
												case BarcodeType.Code11:
												case BarcodeType.USD8: this.InlineBarcode = new Code11(); break;
												case BarcodeType.Code128: this.InlineBarcode = new Code128(); break;
												case BarcodeType.Code128A: this.InlineBarcode = new Code128(Code128.Code128Type.A); break;
												case BarcodeType.Code128B: this.InlineBarcode = new Code128(Code128.Code128Type.B); break;
												case BarcodeType.Code128C: this.InlineBarcode = new Code128(Code128.Code128Type.C); break;
												case BarcodeType.ITF14: this.InlineBarcode = new ITF14(); break;
												case BarcodeType.Code93: this.InlineBarcode = new Code93(); break;
												// Any value not listed throws. The field is only
												// written after the switch, so a throwing assignment
												// leaves EncodedType as it was, although a listed
												// case has already swapped the encoder by then.
												default: throw new BarcodeException(Resources.BarcodeElement_UnsupportedEncodingType);
										}
										// Encoding is not recomputed here. It keeps the module
										// string from the last accepted RawCode until RawCode is
										// set again on the new encoder.
										this._EncodedType = value;
								}
						}
				}

				private bool _IsFixedSize;

				[Obfuscation(Exclude = true)]
				public bool IsFixedSize
				{
						get { return _IsFixedSize; }
						set
						{
								if (this._IsFixedSize != value)
								{
										this._IsFixedSize = value;
										// Switching fixed-size mode on snapshots the current Width
										// and Height into _FixedSize without touching the bar
										// width. Switching it off leaves both _FixedSize and the
										// bar width as they were.
										if (this._IsFixedSize)
										{
												this._FixedSize = new SizeF(this.Width, this.Height);
										}
								}
						}
				}

				/// <summary>
				/// Target overall size. Only its Width is read, to fit the bar width, and only
				/// while IsFixedSize is true and Encoding is non-empty.
				/// </summary>
				private SizeF _FixedSize;

				[Obfuscation(Exclude = true)]
				public SizeF FixedSize
				{
						get { return this._FixedSize; }
						set
						{
								if (this._FixedSize != value)
								{
										this._FixedSize = value;
										// Fits the bars to the fixed width. For example, width 40
										// with blanks of 3 and 3 and a 95-module Encoding gives
										// (40 − 6) / 95 ≈ 0.358. The result goes straight into the
										// field, skipping BarWidth's positivity check, and the
										// BarWidth getter later snaps it to the pixel grid.
										if (this.IsFixedSize && this.Encoding.Length > 0 && !this._FixedSize.IsEmpty)
										{
												this._BarWidth = (this._FixedSize.Width - this.LeftBlank - this.RightBlank) / this.Encoding.Length;
										}
								}
						}
				}

				[Obfuscation(Exclude = true)]
				public string RawCode
				{
						get
						{
								// With no encoder the raw code reads as empty. Every text layout
								// below then has nothing to draw, and the length checks skip every
								// digit.
								if (this.InlineBarcode != null)
								{
										return this.InlineBarcode.RawCode;
								}
								else
								{
										return "";
								}
						}
						set
						{
								if (this.InlineBarcode != null)
								{
										string msg;
										// The new code is taken only when an encoder exists, the
										// value is non-empty, it differs from the current code and
										// the encoder's CheckRawCode accepts it. Otherwise the
										// assignment is dropped silently and the validation
										// message is discarded.
										if (this.InlineBarcode != null && !string.IsNullOrEmpty(value) && string.Compare(this.InlineBarcode.RawCode, value) != 0 && this.InlineBarcode.CheckRawCode(value, out msg))
										{
												this.InlineBarcode.RawCode = value;
												// Encoding is refreshed only here, so every size
												// computed from Encoding.Length follows the last
												// accepted raw code.
												this.Encoding = this.InlineBarcode.Encode();
												// In fixed-size mode the bar width is refitted to
												// the new module count, using the same formula as
												// the FixedSize setter.
												if (this.IsFixedSize && this.Encoding.Length > 0 && !this._FixedSize.IsEmpty)
												{
														this._BarWidth = (this._FixedSize.Width - this.LeftBlank - this.RightBlank) / this.Encoding.Length;
												}
										}
								}
						}
				}

				/// <summary>
				/// Null means the font is derived from the bar width on every read; a font assigned
				/// here is returned as is unless AutoAdjectFontSize is on.
				/// </summary>
				private Font _Font = null;

				[Obfuscation(Exclude = true)]
				public Font Font
				{
						get
						{
								if (this._Font == null)
								{
										// With no font assigned, each read builds a new Arial font
										// of size 10 scaled by BarWidth / UnitWidth. For example,
										// a bar equal to UnitWidth gives size 10 and twice
										// UnitWidth gives 20. This path reads the encoder's
										// UnitWidth.
										return new Font("Arial", 10 * System.Math.Abs(this.BarWidth) / this.InlineBarcode.UnitWidth, FontStyle.Regular);
								}
								else if (this.AutoAdjectFontSize)
								{
										// With auto sizing on, the assigned font's size is scaled
										// by the same BarWidth / UnitWidth ratio, again as a new
										// Font on each read, keeping its family and style.
										return new Font(this._Font.FontFamily, this._Font.Size * this.BarWidth / this.InlineBarcode.UnitWidth, this._Font.Style);
								}
								else
								{
										return this._Font;
								}
						}
						set
						{
								this._Font = value;
						}
				}

				/// <summary>
				/// Besides scaling the font, this also multiplies LeftBlank and RightBlank by
				/// BarWidth / UnitWidth before they are snapped to the pixel grid.
				/// </summary>
				private bool _AutoAdjectFontSize = false;

				[Obfuscation(Exclude = true)]
				public bool AutoAdjectFontSize
				{
						get { return _AutoAdjectFontSize; }
						set
						{
								if (this._AutoAdjectFontSize != value)
								{
										this._AutoAdjectFontSize = value;
								}
						}
				}

				/// <summary>
				/// Extra gap added after every character in the character-by-character text layout,
				/// in the same length units as BarWidth. The pixel path converts it with DpiX /
				/// 25.4; the unit path adds it unchanged.
				/// </summary>
				private float _WordSpacing = 0f;

				/// <summary>
				/// 不会响应AutoAdjectFontSize
				/// </summary>
				[Obfuscation(Exclude = true)]
				public float WordSpacing
				{
						get { return this._WordSpacing; }
						set
						{
								if (this._WordSpacing != value)
								{
										this._WordSpacing = value;
								}
						}
				}

				/// <summary>
				/// Paints the text glyphs. Foreground paints bars and the ITF-14 frame, while
				/// Background fills the canvas and the bands cleared behind text. All three default
				/// to shared system brushes.
				/// </summary>
				private Brush _FontBrush = Brushes.Black;

				[Obfuscation(Exclude = true)]
				public Brush FontBrush
				{
						get
						{
								return this._FontBrush;
						}
						set
						{
								this._FontBrush = value;
						}
				}

				private Brush _Foreground = Brushes.Black;

				[Obfuscation(Exclude = true)]
				public Brush Foreground
				{
						get
						{
								return this._Foreground;
						}
						set
						{
								this._Foreground = value;
						}
				}

				[Obfuscation(Exclude = true)]
				public string CharacterTemplate
				{
						get {
								// The template lives on the encoder, so a new EncodedType discards
								// it. With no encoder the getter returns empty and the setter
								// drops the value. A non-empty template replaces the plain text in
								// every layout except the fixed UPC/EAN digit rows.
								if (this.InlineBarcode == null) return "";
								return this.InlineBarcode.CharacterTemplate;
						}
						set
						{
								if (this.InlineBarcode != null)
								{
										this.InlineBarcode.CharacterTemplate = value;
								}
						}
				}

				private Brush _Background = Brushes.White;

				[Obfuscation(Exclude = true)]
				public Brush Background
				{
						get
						{
								return this._Background;
						}
						set
						{
								this._Background = value;
						}
				}

				[Obfuscation(Exclude = true)]
				public float Width
				{
						get
						{
								// A non-zero width reported by the encoder wins. Otherwise the
								// width is bars plus blanks: for example, 95 modules × 0.381 +
								// 3.005 + 3.005 ≈ 42.2.
								if (this.InlineBarcode != null)
								{
										if (this.InlineBarcode.Width == 0)
										{
												return this.BarWidth * this.Encoding.Length + this.LeftBlank + this.RightBlank;
										}
										else
										{
												return this.InlineBarcode.Width;
										}
								}
								// Width used with no encoder, which also sizes the clip and
								// background in DefauteDisplay.
								return 30;
						}
						set
						{
								// Solves the same formula for the bar width, (value − blanks) /
								// modules, and routes it through BarWidth's setter, so a result at
								// or below zero is ignored. Nothing happens while Encoding is
								// empty.
								if (this.Encoding.Length > 0)
								{
										this.BarWidth = (value - this.LeftBlank - this.RightBlank) / this.Encoding.Length;
								}
						}
				}

				[Obfuscation(Exclude = true)]
				public float Height
				{
						get
						{
								float h = this.InlineBarcode == null ? 20 : this.InlineBarcode.Height;
								// The encoder height (20 without one) is rounded half away from
								// zero to a whole number of LengthPerPixel.Height steps. At the
								// default grid of about 0.04233, 20 / 0.04233 ≈ 472.44; adding 0.5
								// and truncating gives 472 steps, about 19.98.
								return (long)((h + (h < 0 ? -0.5f : 0.5f) * this.LengthPerPixel.Height) / this.LengthPerPixel.Height) * this.LengthPerPixel.Height;
						}
						set
						{
								if (this.InlineBarcode != null)
								{
										// Height is stored only on the encoder, so with no encoder
										// the value is lost and the getter keeps returning the
										// rounded 20.
										this.InlineBarcode.Height = value;
								}
						}
				}
				[Obfuscation(Exclude = true)]
				public float MultiplyingFactor
				{
						get
						{
								if (this.InlineBarcode != null)
								{
										// Number of encoder unit widths one bar spans. For
										// example, BarWidth 0.381 over a UnitWidth of 0.33 gives
										// about 1.15.
										return this.BarWidth / this.InlineBarcode.UnitWidth;
								}
								// Without an encoder, 0.36 is used as the divisor.
								return this.BarWidth / 0.36f;
						}
						set
						{
								// BarWidth is always at least one pixel step, so this test passes
								// only for a positive factor. The new bar width is factor ×
								// UnitWidth, and nothing happens without an encoder.
								if (this.InlineBarcode != null && this.BarWidth * value > float.Epsilon)
								{
										this.BarWidth = value * this.InlineBarcode.UnitWidth;
								}
						}
				}

				/// <summary>
				/// Unrounded bar width as last set; readers go through BarWidth, which snaps it to
				/// the pixel grid.
				/// </summary>
				private float _BarWidth = 0.38f;

				[Obfuscation(Exclude = true)]
				public float BarWidth
				{
						get
						{
								// Rounds half away from zero to whole LengthPerPixel.Width steps
								// and never returns less than one step. The default 0.38 at 600
								// per inch is 8.98 steps; adding 0.5 and truncating gives 9 steps,
								// about 0.381.
								return System.Math.Max((long)((this._BarWidth + (this._BarWidth < 0 ? -0.5f : 0.5f) * this.LengthPerPixel.Width) / this.LengthPerPixel.Width) * this.LengthPerPixel.Width, this.LengthPerPixel.Width);
						}
						set
						{
								// Values at or below float.Epsilon, including zero and negatives,
								// are ignored and the previous width stays.
								if (_BarWidth != value && value > float.Epsilon)
								{
										_BarWidth = value;
								}
						}
				}

				[Obfuscation(Exclude = true)]
				public float LeftBlank
				{
						get
						{
								// The encoder's left quiet zone is converted to pixel steps with
								// half a step added away from zero; no encoder gives 0. For 3.0 at
								// the default grid: 3.0 / 0.04233 ≈ 70.87, and adding 0.5 gives
								// 71.37. There is no setter, so the blank can only change through
								// the encoder.
								float blank = (this.InlineBarcode == null ? 0 : this.InlineBarcode.LeftBlank + (this.InlineBarcode == null ? 0 : this.InlineBarcode.LeftBlank < 0 ? -0.5f : 0.5f) * this.LengthPerPixel.Width) / this.LengthPerPixel.Width;
								if (this.AutoAdjectFontSize)
								{
										// Scaling is applied to the step count before truncation,
										// so auto sizing can also change which whole step the
										// blank lands on.
										blank = (blank * this.BarWidth / this.InlineBarcode.UnitWidth);
								}
								// Truncating to whole steps and multiplying back turns 71.37 into
								// 71 steps, about 3.005.
								blank = (long)blank * this.LengthPerPixel.Width;
								return blank;
						}
				}

				[Obfuscation(Exclude = true)]
				public float RightBlank
				{
						get
						{
								// Same rounding, scaling and truncation as LeftBlank, applied to
								// the encoder's right quiet zone.
								float blank = (this.InlineBarcode == null ? 0 : this.InlineBarcode.RightBlank + (this.InlineBarcode == null ? 0 : this.InlineBarcode.RightBlank < 0 ? -0.5f : 0.5f) * this.LengthPerPixel.Width) / this.LengthPerPixel.Width;
								if (this.AutoAdjectFontSize)
								{
										blank = (blank * this.BarWidth / this.InlineBarcode.UnitWidth);
								}
								blank = (long)blank * this.LengthPerPixel.Width;
								return blank;
						}
				}

				/// <summary>
				/// Module string from the encoder, where '1' marks a bar module and any other
				/// character leaves Background showing. PostNet instead reads each character as a
				/// full bar ('1') or a half bar (anything else). It stays empty until a raw code is
				/// accepted.
				/// </summary>
				private string _Encoding = "";

				[Obfuscation(Exclude = true)]
				public string Encoding
				{
						get
						{
								return this._Encoding;
						}
						private set
						{
								if (this._Encoding != null)
								{
										this._Encoding = value;
								}
						}
				}

				[Obfuscation(Exclude = true)]
				public string CountryAssigningManufacturerCode
				{
						get
						{
								// Read-only pass-through to the encoder's value, empty without an
								// encoder.
								if (this.InlineBarcode != null)
								{
										return this.InlineBarcode.CountryAssigningManufacturerCode;
								}
								return "";
						}
				}

				#endregion

				#region save as file and generate image

				/// <param name="file">Support 8 types of format:".jpg" , ".gif" , ".tiff" , ".bmp" , ".png" , ".ico" , ".wmf" , ".emf"</param>
				[Obfuscation(Exclude = true)]
				public void SaveAs(string file)
				{
						// Only the extension picks the format, compared after lower-casing. Any
						// extension not in the switch, such as ".jpeg" or ".tif", writes no file
						// and raises no error.
						FileInfo fi = new FileInfo(file);

						// The bitmap's pixel size is the barcode's size converted from millimetres
						// at the bitmap's resolution, as the pixel-aligned drawing computes it.
						Image i = this.CreatePixelBitmap();
						using (Graphics g = System.Drawing.Graphics.FromImage(i))
						{
								// The barcode is drawn into the bitmap before the switch. Raster
								// formats save that rendering, while the metafile cases draw it a
								// second time into the metafile.
								this.Display(g, true);
								switch (fi.Extension.ToLower())
								{
										case ".wmf":
												// The metafile takes the bitmap Graphics' device
												// context as its reference. ReleaseHdc must follow
												// once the metafile and its Graphics are disposed,
												// and the bitmap Graphics must not be drawn on in
												// between.
												using (Metafile mf = new Metafile(file, g.GetHdc()))
												using (Graphics gm = Graphics.FromImage(mf))
												{
														// The metafile is cleared to white rather than
														// Background and then drawn with the same
														// pixel-aligned path.
														gm.Clear(Color.White);
														this.Display(gm, true);
												}
												g.ReleaseHdc();
												break;
										case ".emf":
												// EmfPlusDual records both EMF+ and plain EMF
												// records, so players without GDI+ support can still
												// show the image.
												using (Metafile mf = new Metafile(file, g.GetHdc(), EmfType.EmfPlusDual))
												using (Graphics gm = Graphics.FromImage(mf))
												{
														gm.Clear(Color.White);
														this.Display(gm, true);
												}
												g.ReleaseHdc();
												break;
										// Each raster case saves the bitmap drawn above in the
										// format named by the extension.
										case ".gif":
												i.Save(file, System.Drawing.Imaging.ImageFormat.Gif);
												break;
										case ".ico":
												i.Save(file, System.Drawing.Imaging.ImageFormat.Icon);
												break;
										case ".bmp":
												i.Save(file, System.Drawing.Imaging.ImageFormat.Bmp);
												break;
										case ".png":
												i.Save(file, System.Drawing.Imaging.ImageFormat.Png);
												break;
										case ".tiff":
												i.Save(file, System.Drawing.Imaging.ImageFormat.Tiff);
												break;
										case ".jpg":
												i.Save(file, System.Drawing.Imaging.ImageFormat.Jpeg);
												break;
								}
						}
				}

				/// <summary>
				/// Generate barcode image
				/// </summary>
				[Obfuscation(Exclude = true)]
				public Image GenerateImage()
				{
						// The caller owns the returned bitmap. Its size follows the same
						// conversion as SaveAs.
						Image i = this.CreatePixelBitmap();
						// Draws with pixel alignment on. With an empty Encoding nothing is drawn,
						// and an untouched bitmap of at least 1 × 1 pixels is returned.
						using (Graphics g = System.Drawing.Graphics.FromImage(i))
						{
								this.Display(g, true);
						}
						return i;
				}

				private Bitmap CreatePixelBitmap()
				{
						// A 1 × 1 probe supplies the resolution every new Bitmap gets by default.
						// A Graphics made from the result reports that same resolution as DpiX and
						// DpiY, so the size here matches AlignToPixelDisplay's arithmetic.
						using (Bitmap probe = new Bitmap(1, 1))
						{
								float dpiX = probe.HorizontalResolution;
								float dpiY = probe.VerticalResolution;
								// Lengths become pixels as length × dpi / 25.4, rounded by adding
								// 0.5 and truncating, with the bar kept at 1 pixel or more. At 96
								// dpi a 0.381 bar is 1.44 + 0.5, so 1 pixel, and a 3.005 blank is
								// 11.36 + 0.5, so 11 pixels.
								int barWidth = System.Math.Max((int)(this.BarWidth * dpiX / 25.4 + 0.5), 1);
								// Built from the rounded bar width rather than the Width property,
								// so any fixed width reported by the encoder is not used. For
								// example, 95 × 1 + 11 + 11 = 117 pixels.
								int width = barWidth * this.Encoding.Length + (int)(this.LeftBlank * dpiX / 25.4 + 0.5) + (int)(this.RightBlank * dpiX / 25.4 + 0.5);
								int height = (int)(this.Height * dpiY / 25.4 + 0.5);
								// Both sides are clamped to 1 so an empty Encoding or zero height
								// still yields a valid Bitmap.
								return new Bitmap(System.Math.Max(width, 1), System.Math.Max(height, 1));
						}
				}

				/// <summary>
				/// Converts each length once to whole device pixels and places every bar, gap and
				/// text position at integer multiples of those values. This keeps bar edges on
				/// pixel boundaries, and rendered sizes can differ from the millimetre values by
				/// the rounding.
				/// </summary>
				[Obfuscation(Exclude = true)]
				private void AlignToPixelDisplay(Graphics graphics)
				{
						// Same conversion and 1-pixel floor as CreatePixelBitmap, but using this
						// Graphics' DPI, which may differ from a bitmap's.
						int currentBarWidth = System.Math.Max((int)(this.BarWidth * graphics.DpiX / 25.4 + 0.5), 1);
						int currentLeftBlank = (int)(this.LeftBlank * graphics.DpiX / 25.4 + 0.5);
						int currentRightBlank = (int)(this.RightBlank * graphics.DpiX / 25.4 + 0.5);
						int currentHeight = (int)(this.Height * graphics.DpiY / 25.4 + 0.5);
						int currentWidth = currentBarWidth * this.Encoding.Length + currentLeftBlank + currentRightBlank;
						// The text band height is the font's line spacing scaled by 0.26, then
						// converted to pixels with DpiX like a horizontal length, not with DpiY.
						int currentFontHeight = (int)(this.Font.GetHeight() * 0.26f * graphics.DpiX / 25.4 + 0.5);

						switch (this.EncodedType)
						{
								case BarcodeType.PostNet:
										{
												graphics.FillRectangle(this.Background, new Rectangle(0, 0, currentWidth, currentHeight));
												// i advances by 4, so i / 4 walks Encoding one
												// character per step and i × 0.25 × bar places
												// character k at k bar widths. The loop also ends
												// once x passes the canvas width.
												int i = 0;
												// The pen is half a bar wide, so each PostNet bar
												// covers half of its bar-width slot.
												Pen p = GraphicsText.Pen(graphics, this.Foreground, currentBarWidth * 0.5f);
												p.Alignment = PenAlignment.Right;
												while (i * 0.25f * currentBarWidth <= currentWidth)
												{
														// Ends after the last Encoding character.
														if (i / 4 > this.Encoding.Length - 1)
														{
																break;
														}
														// A '1' draws a full bar starting one bar width
														// below the top. With bottom text it ends at the top
														// of the text band; with top text it starts below
														// the band and ends one bar width above the bottom.
														if (this.Encoding[i / 4] == '1')
														{
																if (this.DrawCodeFlag)
																{
																		if (this.CodePosition == BarcodeCodePosition.Bottom)
																		{
																				graphics.DrawLine(p, new Point((int)(i * 0.25f * currentBarWidth + currentLeftBlank), currentBarWidth), new Point((int)(i * 0.25f * currentBarWidth + currentLeftBlank), currentHeight - currentFontHeight));
																		}
																		else
																		{
																				graphics.DrawLine(p, new Point((int)(i * 0.25f * currentBarWidth + currentLeftBlank), currentBarWidth + currentFontHeight), new Point((int)(i * 0.25f * currentBarWidth + currentLeftBlank), currentHeight - currentBarWidth));
																		}
																}
																else
																{
																		graphics.DrawLine(p, new Point((int)(i * 0.25f * currentBarWidth + currentLeftBlank), currentBarWidth), new Point((int)(i * 0.25f * currentBarWidth + currentLeftBlank), currentHeight - currentBarWidth));
																}
														}
														else
														{
																if (this.DrawCodeFlag)
																{
																		if (this.CodePosition == BarcodeCodePosition.Bottom)
																		{
																				graphics.DrawLine(p, new Point((int)(i * 0.25f * currentBarWidth + currentLeftBlank), (int)(0.5f * (currentHeight - currentFontHeight))), new Point((int)(i * 0.25f * currentBarWidth + currentLeftBlank), currentHeight - currentFontHeight));
																		}
																		else
																		{
																				graphics.DrawLine(p, new Point((int)(i * 0.25f * currentBarWidth + currentLeftBlank), (int)(0.5f * (currentHeight - currentFontHeight) + currentFontHeight)), new Point((int)(i * 0.25f * currentBarWidth + currentLeftBlank), currentHeight - currentBarWidth));
																		}
																}
																else
																{
																		graphics.DrawLine(p, new Point((int)(i * 0.25f * currentBarWidth + currentLeftBlank), (int)(0.5f * currentHeight)), new Point((int)(i * 0.25f * currentBarWidth + currentLeftBlank), currentHeight - currentBarWidth));
																}
														}
														i = i + 4;
												}
										}
										break;
								case BarcodeType.ITF14:
										{
												// The bearer frame thickness is 4.8 converted to
												// pixels at DpiX. Bars are shifted right by that
												// thickness so they start inside the frame.
												float penWidth = 4.8f * graphics.DpiX / 25.4f;
												int i = 0;
												graphics.FillRectangle(this.Background, new Rectangle(0, 0, currentWidth, currentHeight));
												Pen p = GraphicsText.Pen(graphics, this.Foreground, currentBarWidth);
												p.Alignment = PenAlignment.Right;
												while (i < this.Encoding.Length)
												{
														if (this.Encoding[i] == '1')
														{
																// With text, bars stop 13 bar widths above the
																// bottom instead of one.
																if (this.DrawCodeFlag)
																{
																		graphics.DrawLine(p, new Point((int)(i * currentBarWidth + penWidth + currentLeftBlank), currentBarWidth), new Point((int)(i * currentBarWidth + penWidth + currentLeftBlank), currentHeight - 13 * currentBarWidth));
																}
																else
																{
																		graphics.DrawLine(p, new Point((int)(i * currentBarWidth + penWidth + currentLeftBlank), currentBarWidth), new Point((int)(i * currentBarWidth + penWidth + currentLeftBlank), currentHeight - currentBarWidth));
																}
														}
														i = i + 1;
												}
												p = GraphicsText.Pen(graphics, this.Foreground, penWidth);
												// Inset alignment keeps the frame's stroke inside
												// the rectangle. With text, the frame's height ends
												// at the top of the text band.
												p.Alignment = PenAlignment.Inset;
												if (this.DrawCodeFlag)
												{
														graphics.DrawRectangle(p, 0, 0, currentWidth, currentHeight - currentFontHeight);
												}
												else
												{
														graphics.DrawRectangle(p, 0, 0, currentWidth, currentHeight);
												}
										}
										break;
								default:
										{
												int i = 0;
												graphics.FillRectangle(this.Background, new Rectangle(0, 0, currentWidth, currentHeight));
												Pen p = GraphicsText.Pen(graphics, this.Foreground, currentBarWidth);
												p.Alignment = PenAlignment.Right;
												// Each '1' module becomes one bar-wide line at x =
												// index × bar + left blank, running from one bar
												// width below the top to one bar width above the
												// bottom. For example, index 3 with bar 1 and blank
												// 11 draws at x = 14.
												for (i = 0; i < this.Encoding.Length; i++)
												{
														if (this.Encoding[i] == '1')
														{
																graphics.DrawLine(p, new Point(i * currentBarWidth + currentLeftBlank, currentBarWidth), new Point(i * currentBarWidth + currentLeftBlank, currentHeight - currentBarWidth));
														}
												}
										}
										break;
						}
						// Text is drawn after the bars so its cleared bands can erase bar segments
						// under the digits.
						if (this.DrawCodeFlag)
						{
								this.AlignToPixelDrawCode(graphics, currentBarWidth, currentWidth, currentHeight, currentLeftBlank, currentRightBlank, currentFontHeight);
						}
						// Unless a Register call verified its signature, the Barcode_Unregistered
						// resource text is drawn centred in red over the whole canvas. The flag is
						// static, so it applies to every instance.
						if (!successful)
						{
								StringFormat f = new StringFormat();
								f.Alignment = StringAlignment.Center;
								f.LineAlignment = StringAlignment.Center;
								GraphicsText.DrawString(graphics, Resources.Barcode_Unregistered, new Font(Resources.Barcode_Font, 12), Brushes.Red, new Rectangle(0, 0, currentWidth, currentHeight), f);
						}
				}

				/// <summary>
				/// Places the readable text in pixel units using the precomputed bar width, blanks,
				/// height and band height. The digit positions and cleared blocks match DrawCode
				/// but are integer multiples of the pixel bar width.
				/// </summary>
				private void AlignToPixelDrawCode(Graphics graphics,
				int tempBarWidth, int tempWidth, int tempHeight, int tempLeftBlank, int tempRightBlank, int tempFontHeight)
				{
						// The typographic format adds no glyph padding, so centred digits sit on
						// their module positions.
						StringFormat format = StringFormat.GenericTypographic.Clone() as StringFormat;
						switch (this.EncodedType)
						{
								case BarcodeType.UPCE:
										// Clears the lower half of the text band across the full
										// width, shortening every bar there, then centres digit 1
										// in the left blank.
										graphics.FillRectangle(this.Background, new Rectangle(0, (int)(tempHeight - tempFontHeight * 0.5f), tempWidth, (int)(tempFontHeight * 0.5f)));
										format.Alignment = StringAlignment.Center;
										// Each digit is drawn only when RawCode is long enough, so
										// a short code leaves later positions empty instead of
										// throwing.
										if (this.RawCode.Length >= 1)
												GraphicsText.DrawString(graphics, this.RawCode[0].ToString(), this.Font, this.FontBrush, new Point((int)(tempLeftBlank * 0.5f), tempHeight - tempFontHeight), format);
										// Clears a block 42 bar widths wide from module 3 so the
										// inner bars stop above digits 2–7, which are centred at
										// modules 7, 14 … 42. Digit 8 is centred in the right
										// blank.
										graphics.FillRectangle(this.Background, new Rectangle(tempLeftBlank + 3 * tempBarWidth, tempHeight - tempFontHeight, 42 * tempBarWidth, tempFontHeight));
										if (this.RawCode.Length >= 2)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(1, 1), this.Font, this.FontBrush, new Point((int)(tempLeftBlank + 7 * tempBarWidth), tempHeight - tempFontHeight), format);
										if (this.RawCode.Length >= 3)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(2, 1), this.Font, this.FontBrush, new Point((int)(tempLeftBlank + 14 * tempBarWidth), tempHeight - tempFontHeight), format);
										if (this.RawCode.Length >= 4)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(3, 1), this.Font, this.FontBrush, new Point((int)(tempLeftBlank + 21 * tempBarWidth), tempHeight - tempFontHeight), format);
										if (this.RawCode.Length >= 5)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(4, 1), this.Font, this.FontBrush, new Point((int)(tempLeftBlank + 28 * tempBarWidth), tempHeight - tempFontHeight), format);
										if (this.RawCode.Length >= 6)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(5, 1), this.Font, this.FontBrush, new Point((int)(tempLeftBlank + 35 * tempBarWidth), tempHeight - tempFontHeight), format);
										if (this.RawCode.Length >= 7)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(6, 1), this.Font, this.FontBrush, new Point((int)(tempLeftBlank + 42 * tempBarWidth), tempHeight - tempFontHeight), format);
										if (this.RawCode.Length >= 8)
												GraphicsText.DrawString(graphics, this.RawCode[7].ToString(), this.Font, this.FontBrush, new Point((int)(tempWidth - 0.5f * tempRightBlank), tempHeight - tempFontHeight), format);
										break;
								case BarcodeType.UPCA:
										// UPC-A clears two 35-module blocks at modules 10 and 49.
										// Digits 2–6 go at 14…42, digits 7–11 at 53…81, and digits
										// 1 and 12 are centred in the two blanks.
										graphics.FillRectangle(this.Background, new Rectangle(0, (int)(tempHeight - tempFontHeight * 0.5f), tempWidth, (int)(tempFontHeight * 0.5f)));
										format.Alignment = StringAlignment.Center;
										if (this.RawCode.Length >= 1)
												GraphicsText.DrawString(graphics, this.RawCode[0].ToString(), this.Font, this.FontBrush, new Point((int)(tempLeftBlank * 0.5f), tempHeight - tempFontHeight), format);
										graphics.FillRectangle(this.Background, new Rectangle(tempLeftBlank + 10 * tempBarWidth, tempHeight - tempFontHeight, 35 * tempBarWidth, tempFontHeight));
										if (this.RawCode.Length >= 2)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(1, 1), this.Font, this.FontBrush, new Point((int)(tempLeftBlank + 14 * tempBarWidth), tempHeight - tempFontHeight), format);
										if (this.RawCode.Length >= 3)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(2, 1), this.Font, this.FontBrush, new Point((int)(tempLeftBlank + 21 * tempBarWidth), tempHeight - tempFontHeight), format);
										if (this.RawCode.Length >= 4)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(3, 1), this.Font, this.FontBrush, new Point((int)(tempLeftBlank + 28 * tempBarWidth), tempHeight - tempFontHeight), format);
										if (this.RawCode.Length >= 5)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(4, 1), this.Font, this.FontBrush, new Point((int)(tempLeftBlank + 35 * tempBarWidth), tempHeight - tempFontHeight), format);
										if (this.RawCode.Length >= 6)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(5, 1), this.Font, this.FontBrush, new Point((int)(tempLeftBlank + 42 * tempBarWidth), tempHeight - tempFontHeight), format);
										graphics.FillRectangle(this.Background, new Rectangle(tempLeftBlank + 49 * tempBarWidth, tempHeight - tempFontHeight, 35 * tempBarWidth, tempFontHeight));
										if (this.RawCode.Length >= 7)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(6, 1), this.Font, this.FontBrush, new Point((int)(tempLeftBlank + 53 * tempBarWidth), tempHeight - tempFontHeight), format);
										if (this.RawCode.Length >= 8)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(7, 1), this.Font, this.FontBrush, new Point((int)(tempLeftBlank + 60 * tempBarWidth), tempHeight - tempFontHeight), format);
										if (this.RawCode.Length >= 9)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(8, 1), this.Font, this.FontBrush, new Point((int)(tempLeftBlank + 67 * tempBarWidth), tempHeight - tempFontHeight), format);
										if (this.RawCode.Length >= 10)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(9, 1), this.Font, this.FontBrush, new Point((int)(tempLeftBlank + 74 * tempBarWidth), tempHeight - tempFontHeight), format);
										if (this.RawCode.Length >= 11)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(10, 1), this.Font, this.FontBrush, new Point((int)(tempLeftBlank + 81 * tempBarWidth), tempHeight - tempFontHeight), format);
										if (this.RawCode.Length >= 12)
												GraphicsText.DrawString(graphics, this.RawCode[11].ToString(), this.Font, this.FontBrush, new Point((int)(tempWidth - 0.5f * tempRightBlank), tempHeight - tempFontHeight), format);
										break;
								case BarcodeType.EAN13:
								case BarcodeType.JAN13:
										// EAN-13 and JAN-13 centre digit 1 in the left blank and
										// clear 42-module blocks at 3 and 49. Digits 2–7 go at
										// 7…42 and 8–13 at 53…88, with nothing in the right blank.
										graphics.FillRectangle(this.Background, new Rectangle(0, (int)(tempHeight - tempFontHeight * 0.5f), tempWidth, (int)(tempFontHeight * 0.5f)));
										format.Alignment = StringAlignment.Center;
										if (this.RawCode.Length >= 1)
												GraphicsText.DrawString(graphics, this.RawCode[0].ToString(), this.Font, this.FontBrush, new Point((int)(tempLeftBlank * 0.5f), tempHeight - tempFontHeight), format);
										graphics.FillRectangle(this.Background, new Rectangle(tempLeftBlank + 3 * tempBarWidth, tempHeight - tempFontHeight, 42 * tempBarWidth, tempFontHeight));
										if (this.RawCode.Length >= 2)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(1, 1), this.Font, this.FontBrush, new Point((int)(tempLeftBlank + 7 * tempBarWidth), tempHeight - tempFontHeight), format);
										if (this.RawCode.Length >= 3)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(2, 1), this.Font, this.FontBrush, new Point((int)(tempLeftBlank + 14 * tempBarWidth), tempHeight - tempFontHeight), format);
										if (this.RawCode.Length >= 4)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(3, 1), this.Font, this.FontBrush, new Point((int)(tempLeftBlank + 21 * tempBarWidth), tempHeight - tempFontHeight), format);
										if (this.RawCode.Length >= 5)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(4, 1), this.Font, this.FontBrush, new Point((int)(tempLeftBlank + 28 * tempBarWidth), tempHeight - tempFontHeight), format);
										if (this.RawCode.Length >= 6)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(5, 1), this.Font, this.FontBrush, new Point((int)(tempLeftBlank + 35 * tempBarWidth), tempHeight - tempFontHeight), format);
										if (this.RawCode.Length >= 7)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(6, 1), this.Font, this.FontBrush, new Point((int)(tempLeftBlank + 42 * tempBarWidth), tempHeight - tempFontHeight), format);
										graphics.FillRectangle(this.Background, new Rectangle(tempLeftBlank + 49 * tempBarWidth, tempHeight - tempFontHeight, 42 * tempBarWidth, tempFontHeight));
										if (this.RawCode.Length >= 8)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(7, 1), this.Font, this.FontBrush, new Point((int)(tempLeftBlank + 53 * tempBarWidth), tempHeight - tempFontHeight), format);
										if (this.RawCode.Length >= 9)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(8, 1), this.Font, this.FontBrush, new Point((int)(tempLeftBlank + 60 * tempBarWidth), tempHeight - tempFontHeight), format);
										if (this.RawCode.Length >= 10)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(9, 1), this.Font, this.FontBrush, new Point((int)(tempLeftBlank + 67 * tempBarWidth), tempHeight - tempFontHeight), format);
										if (this.RawCode.Length >= 11)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(10, 1), this.Font, this.FontBrush, new Point((int)(tempLeftBlank + 74 * tempBarWidth), tempHeight - tempFontHeight), format);
										if (this.RawCode.Length >= 12)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(11, 1), this.Font, this.FontBrush, new Point((int)(tempLeftBlank + 81 * tempBarWidth), tempHeight - tempFontHeight), format);
										if (this.RawCode.Length >= 13)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(12, 1), this.Font, this.FontBrush, new Point((int)(tempLeftBlank + 88 * tempBarWidth), tempHeight - tempFontHeight), format);
										break;
								case BarcodeType.EAN8:
										// EAN-8 has no leading digit: it clears 28-module blocks
										// at 3 and 35, and places digits 1–4 at 7…28 and 5–8 at
										// 39…60.
										graphics.FillRectangle(this.Background, new Rectangle(0, (int)(tempHeight - tempFontHeight * 0.5f), tempWidth, (int)(tempFontHeight * 0.5f)));
										format.Alignment = StringAlignment.Center;
										graphics.FillRectangle(this.Background, new Rectangle(tempLeftBlank + 3 * tempBarWidth, tempHeight - tempFontHeight, 28 * tempBarWidth, tempFontHeight));
										if (this.RawCode.Length >= 1)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(0, 1), this.Font, this.FontBrush, new Point((int)(tempLeftBlank + 7 * tempBarWidth), tempHeight - tempFontHeight), format);
										if (this.RawCode.Length >= 2)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(1, 1), this.Font, this.FontBrush, new Point((int)(tempLeftBlank + 14 * tempBarWidth), tempHeight - tempFontHeight), format);
										if (this.RawCode.Length >= 3)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(2, 1), this.Font, this.FontBrush, new Point((int)(tempLeftBlank + 21 * tempBarWidth), tempHeight - tempFontHeight), format);
										if (this.RawCode.Length >= 4)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(3, 1), this.Font, this.FontBrush, new Point((int)(tempLeftBlank + 28 * tempBarWidth), tempHeight - tempFontHeight), format);
										graphics.FillRectangle(this.Background, new Rectangle(tempLeftBlank + 35 * tempBarWidth, tempHeight - tempFontHeight, 28 * tempBarWidth, tempFontHeight));
										if (this.RawCode.Length >= 5)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(4, 1), this.Font, this.FontBrush, new Point((int)(tempLeftBlank + 39 * tempBarWidth), tempHeight - tempFontHeight), format);
										if (this.RawCode.Length >= 6)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(5, 1), this.Font, this.FontBrush, new Point((int)(tempLeftBlank + 46 * tempBarWidth), tempHeight - tempFontHeight), format);
										if (this.RawCode.Length >= 7)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(6, 1), this.Font, this.FontBrush, new Point((int)(tempLeftBlank + 53 * tempBarWidth), tempHeight - tempFontHeight), format);
										if (this.RawCode.Length >= 8)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(7, 1), this.Font, this.FontBrush, new Point((int)(tempLeftBlank + 60 * tempBarWidth), tempHeight - tempFontHeight), format);
										break;
								case BarcodeType.Bookland:
								case BarcodeType.ISBN:
										// The lower row uses the EAN-13 layout; an extra ISBN line
										// is then built for the top.
										graphics.FillRectangle(this.Background, new Rectangle(0, (int)(tempHeight - tempFontHeight * 0.5f), tempWidth, (int)(tempFontHeight * 0.5f)));
										format.Alignment = StringAlignment.Center;
										if (this.RawCode.Length >= 1)
												GraphicsText.DrawString(graphics, this.RawCode[0].ToString(), this.Font, this.FontBrush, new Point((int)(tempLeftBlank * 0.5f), tempHeight - tempFontHeight), format);
										graphics.FillRectangle(this.Background, new Rectangle(tempLeftBlank + 3 * tempBarWidth, tempHeight - tempFontHeight, 42 * tempBarWidth, tempFontHeight));
										if (this.RawCode.Length >= 2)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(1, 1), this.Font, this.FontBrush, new Point((int)(tempLeftBlank + 7 * tempBarWidth), tempHeight - tempFontHeight), format);
										if (this.RawCode.Length >= 3)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(2, 1), this.Font, this.FontBrush, new Point((int)(tempLeftBlank + 14 * tempBarWidth), tempHeight - tempFontHeight), format);
										if (this.RawCode.Length >= 4)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(3, 1), this.Font, this.FontBrush, new Point((int)(tempLeftBlank + 21 * tempBarWidth), tempHeight - tempFontHeight), format);
										if (this.RawCode.Length >= 5)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(4, 1), this.Font, this.FontBrush, new Point((int)(tempLeftBlank + 28 * tempBarWidth), tempHeight - tempFontHeight), format);
										if (this.RawCode.Length >= 6)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(5, 1), this.Font, this.FontBrush, new Point((int)(tempLeftBlank + 35 * tempBarWidth), tempHeight - tempFontHeight), format);
										if (this.RawCode.Length >= 7)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(6, 1), this.Font, this.FontBrush, new Point((int)(tempLeftBlank + 42 * tempBarWidth), tempHeight - tempFontHeight), format);
										graphics.FillRectangle(this.Background, new Rectangle(tempLeftBlank + 49 * tempBarWidth, tempHeight - tempFontHeight, 42 * tempBarWidth, tempFontHeight));
										if (this.RawCode.Length >= 8)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(7, 1), this.Font, this.FontBrush, new Point((int)(tempLeftBlank + 53 * tempBarWidth), tempHeight - tempFontHeight), format);
										if (this.RawCode.Length >= 9)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(8, 1), this.Font, this.FontBrush, new Point((int)(tempLeftBlank + 60 * tempBarWidth), tempHeight - tempFontHeight), format);
										if (this.RawCode.Length >= 10)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(9, 1), this.Font, this.FontBrush, new Point((int)(tempLeftBlank + 67 * tempBarWidth), tempHeight - tempFontHeight), format);
										if (this.RawCode.Length >= 11)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(10, 1), this.Font, this.FontBrush, new Point((int)(tempLeftBlank + 74 * tempBarWidth), tempHeight - tempFontHeight), format);
										if (this.RawCode.Length >= 12)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(11, 1), this.Font, this.FontBrush, new Point((int)(tempLeftBlank + 81 * tempBarWidth), tempHeight - tempFontHeight), format);
										if (this.RawCode.Length >= 13)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(12, 1), this.Font, this.FontBrush, new Point((int)(tempLeftBlank + 88 * tempBarWidth), tempHeight - tempFontHeight), format);

										// The top line needs at least 12 characters. It skips the
										// first three and takes the next nine as the ISBN body.
										if (this.RawCode.Length >= 12)
										{
												string code = this.RawCode.Substring(3, 9);
												int sum = 0;
												int i = 0;
												// Check digit: weights 10 down to 2, sum mod 11,
												// subtracted from 11, where 10 becomes X and 11
												// becomes 0. For body 030640615 the sum is 27 + 42 +
												// 24 + 24 + 3 + 10 = 130, 130 mod 11 = 9 and 11 − 9
												// = 2, giving 0306406152. A non-digit makes
												// int.Parse throw out of the drawing call.
												for (i = 0; i <= 8; i++)
												{
														sum += int.Parse(code[i].ToString()) * (10 - i);
												}
												sum = sum % 11;
												sum = 11 - sum;
												if (sum == 10)
												{
														code = code + "X";
												}
												else if (sum == 11)
												{
														code = code + "0";
												}
												else
												{
														code = code + sum.ToString();
												}

												string result = "";
												// Without a template, the group length is chosen by
												// testing the leading 1 to 5 digits against 0–7,
												// 80–94, 950–997, 9980–9989 and 99900–99999. The
												// string is then split as group, 3 digits, 6 − group
												// digits and the check digit, so the example reads
												// "ISBN 0-306-40615-2".
												if (string.IsNullOrEmpty(this.CharacterTemplate))
												{
														int count = 0;
														result = "ISBN ";
														i = int.Parse(code.Substring(0, 1));
														if (i >= 0 && i <= 7)
														{
																result = result + code.Substring(0, 1);
																count = 1;
														}
														else
														{
																i = int.Parse(code.Substring(0, 2));
																if (i >= 80 && i <= 94)
																{
																		result = result + code.Substring(0, 2);
																		count = 2;
																}
																else
																{
																		i = int.Parse(code.Substring(0, 3));
																		if (i >= 950 && i <= 997)
																		{
																				result = result + code.Substring(0, 3);
																				count = 3;
																		}
																		else
																		{
																				i = int.Parse(code.Substring(0, 4));
																				if (i >= 9980 && i <= 9989)
																				{
																						result = result + code.Substring(0, 4);
																						count = 4;
																				}
																				else
																				{
																						// If no range matches, count stays 0. The text then
																						// reads "ISBN " followed directly by "-" and groups
																						// of 3, 6 and 1 characters.
																						i = int.Parse(code.Substring(0, 5));
																						if (i >= 99900 && i <= 99999)
																						{
																								result = result + code.Substring(0, 5);
																								count = 5;
																						}
																				}
																		}
																}
														}

														result = result + "-" + code.Substring(count, 3) + "-" +
																code.Substring(count + 3, 6 - count) + "-" + code.Substring(9, 1);
												}
												else
												{
														// A template formats the ten-character ISBN string
														// instead, with no "ISBN " prefix added.
														result = this.FormatCharacterTemplate(code);
												}
												// Always drawn at the top with CodeAlignment,
												// whatever CodePosition says; the bottom row already
												// holds the digits.
												this.AlignToPixelDrawCodeDefault(graphics, result, BarcodeCodePosition.Top, this.CodeAlignment, tempBarWidth, tempWidth, tempHeight, tempLeftBlank, tempRightBlank, tempFontHeight);
										}
										break;
								case BarcodeType.Code39:
								case BarcodeType.Code39Extended:
										string tempCode;
										// For Code39 a template takes precedence. Otherwise
										// ShowStartStopChar wraps the code in '*' characters.
										if (!string.IsNullOrEmpty(this.CharacterTemplate))
										{
												tempCode = this.FormatCharacterTemplate(this.RawCode);
										}
										else
										{
												if (this.ShowStartStopChar)
												{
														tempCode = "*" + this.RawCode + "*";
												}
												else
												{
														tempCode = this.RawCode;
												}
										}
										this.AlignToPixelDrawCodeDefault(graphics, tempCode, this.CodePosition, this.CodeAlignment, tempBarWidth, tempWidth, tempHeight, tempLeftBlank, tempRightBlank, tempFontHeight);
										break;
								default:
										// All other types print the raw code, or its template
										// form, through the shared layout at CodePosition with
										// CodeAlignment.
										tempCode = this.RawCode;
										if (!string.IsNullOrEmpty(this.CharacterTemplate))
										{
												tempCode = this.FormatCharacterTemplate(this.RawCode);
										}
										this.AlignToPixelDrawCodeDefault(graphics, tempCode, this.CodePosition, this.CodeAlignment, tempBarWidth, tempWidth, tempHeight, tempLeftBlank, tempRightBlank, tempFontHeight);
										break;
						}
				}

				/// <summary>
				/// Lays out a string one character at a time in pixels. It measures each glyph,
				/// sums the widths into a line length, picks a start x from the alignment and
				/// blanks, clears a band and draws the glyphs left to right.
				/// </summary>
				private void AlignToPixelDrawCodeDefault(Graphics graphics, string code, BarcodeCodePosition pos, Alignment alignment,
				int tempBarWidth, int tempWidth, int tempHeight, int tempLeftBlank, int tempRightBlank, int tempFontHeight)
				{
						// Spacing converted to pixels: for example, 0.5 at 96 dpi ≈ 1.89.
						float tempWordSpacing = this.WordSpacing * graphics.DpiX / 25.4f;
						if (string.IsNullOrEmpty(code))
						{
								return;
						}
						StringFormat format = StringFormat.GenericTypographic.Clone() as StringFormat;
						format.Alignment = StringAlignment.Near;
						int startPosition = 0;
						int positionY = 0;
						int positionX = 0;
						// Bottom places the band at the lower edge; any other position uses the
						// top edge.
						if (pos == BarcodeCodePosition.Bottom)
						{
								positionY = tempHeight - tempFontHeight;
						}
						else
						{
								positionY = 0;
						}
						float[] width = new float[code.Length];
						for (int i = 0; i < code.Length; i++)
						{
								// A lone space measured with the typographic format can come back
								// with no width, so spaces are given the width of "8".
								if (code.Substring(i, 1) == " ")
								{
										width[i] = GraphicsText.MeasureString(graphics, "8", this.Font, new Point(positionX, positionY), format).Width + tempWordSpacing;
								}
								else
								{
										width[i] = GraphicsText.MeasureString(graphics, code.Substring(i, 1), this.Font, new Point(positionX, positionY), format).Width + tempWordSpacing;
								}
								// Each measured width, spacing included, is truncated to an int
								// before being added to the line length used for alignment.
								positionX += (int)width[i];
						}
						// The trailing spacing after the last character is removed, so three
						// glyphs of 7 with spacing 2 give 9 + 9 + 9 − 2 = 25.
						if (positionX > 0)
						{
								positionX = (int)(positionX - tempWordSpacing);
						}
						// Center places the line midway between the blanks: width 117, blanks 11
						// and 11 and a line of 25 give 11 + (117 − 22 − 25) × 0.5 = 46. A line
						// wider than that area starts left of the blank, possibly at a negative x.
						// Alignment values not listed keep start 0.
						switch (alignment)
						{
								case Alignment.Center:
										startPosition = (int)(tempLeftBlank + (tempWidth - tempLeftBlank - tempRightBlank - positionX) * 0.5f);
										break;
								case Alignment.Left:
										startPosition = tempLeftBlank;
										break;
								case Alignment.Right:
										startPosition = tempWidth - tempRightBlank - positionX;
										break;
						}
						// The band is cleared across the full width first, erasing any bars behind
						// the text.
						graphics.FillRectangle(this.Background, new Rectangle(0, positionY, tempWidth, tempFontHeight));
						for (int i = 0; i < code.Length; i++)
						{
								GraphicsText.DrawString(graphics, code.Substring(i, 1), this.Font, this.FontBrush, startPosition, positionY, format);
								// Advances by the untruncated width plus spacing, as stored in the
								// array.
								startPosition = (int)(startPosition + width[i]);
						}
				}

				/// <summary>
				/// Size of one output pixel in length units. The default 25.4 / 600 is one pixel at
				/// 600 per inch, about 0.04233. BarWidth, Height, LeftBlank and RightBlank all snap
				/// to this grid.
				/// </summary>
				private SizeF _LengthPerPixel = new SizeF(25.4f / 600, 25.4f / 600);

				public SizeF LengthPerPixel
				{
						get
						{
								return this._LengthPerPixel;
						}
						set
						{
								// Values below 25.4 / 6000 in either direction are dropped
								// silently. This keeps the grid no finer than 6000 per inch and
								// keeps the rounding getters from dividing by zero.
								if (value.Width >= 25.4f / 6000 && value.Height >= 25.4f / 6000)
								{
										this._LengthPerPixel = value;
								}
						}
				}

				[Obfuscation(Exclude = true)]
				public void Display(Graphics graphics, bool alignToPixel)
				{
						// An empty Encoding, meaning no type or no accepted raw code, draws
						// nothing, not even the background.
						if (this.Encoding == "")
						{
								return;
						}
						// The state is saved so the quality settings below, and the clip set by
						// DefauteDisplay, are undone by Restore.
						GraphicsState state = graphics.Save();
						// Antialiasing and pixel offset are turned off so bar edges stay hard
						// instead of blending into the background.
						graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
						graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Low;
						graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.None;
						graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
						if (alignToPixel)
						{
								// Pixel alignment converts lengths with this Graphics' DPI, so it
								// suits pixel targets such as bitmaps.
								this.AlignToPixelDisplay(graphics);
						}
						else
						{
								// The unit path draws the length values directly in the Graphics'
								// current page unit, so the sizes only come out in millimetres if
								// the caller has set PageUnit to Millimeter.
								this.DefauteDisplay(graphics);
						}
						graphics.Restore(state);
				}

				/// <summary>
				/// Display Barcode by Specified Graphics
				/// </summary>
				/// <param name="graphics">Target Graphics</param>
				private void DefauteDisplay(Graphics graphics)
				{
						// Output is clipped to Width × Height, intersected with any clip the
						// caller already set.
						graphics.SetClip(new RectangleF(0, 0, this.Width, this.Height), CombineMode.Intersect);
						switch (EncodedType)
						{
								case BarcodeType.PostNet:
										{
												graphics.FillRectangle(this.Background, new RectangleF(0, 0, this.Width, this.Height));
												int i = 0;
												// Same PostNet scheme as the pixel path: a
												// half-bar-wide pen and one slot per Encoding
												// character, but with fractional positions.
												Pen p = GraphicsText.Pen(graphics, this.Foreground, this.BarWidth * 0.5f);
												p.Alignment = PenAlignment.Right;
												while (i * 0.25f * this.BarWidth <= this.Width)
												{
														if (i / 4 > this.Encoding.Length - 1)
														{
																break;
														}
														if (this.Encoding[i / 4] == '1')
														{
																if (this.DrawCodeFlag)
																{
																		if (this.CodePosition == BarcodeCodePosition.Bottom)
																		{
																				// The text band height here is Font.GetHeight() ×
																				// 0.26 in drawing units, left unconverted.
																				graphics.DrawLine(p, new PointF(i * 0.25f * this.BarWidth + this.LeftBlank, this.BarWidth), new PointF(i * 0.25f * this.BarWidth + this.LeftBlank, this.Height - this.Font.GetHeight() * 0.26f));
																		}
																		else
																		{
																				graphics.DrawLine(p, new PointF(i * 0.25f * this.BarWidth + this.LeftBlank, this.BarWidth + this.Font.GetHeight() * 0.26f), new PointF(i * 0.25f * this.BarWidth + this.LeftBlank, this.Height - this.BarWidth));
																		}
																}
																else
																{
																		graphics.DrawLine(p, new PointF(i * 0.25f * this.BarWidth + this.LeftBlank, this.BarWidth), new PointF(i * 0.25f * this.BarWidth + this.LeftBlank, this.Height - this.BarWidth));
																}
														}
														else
														{
																if (this.DrawCodeFlag)
																{
																		if (this.CodePosition == BarcodeCodePosition.Bottom)
																		{
																				graphics.DrawLine(p, new PointF(i * 0.25f * this.BarWidth + this.LeftBlank, 0.5f * (this.Height - this.Font.GetHeight() * 0.26f)), new PointF(i * 0.25f * this.BarWidth + this.LeftBlank, this.Height - this.Font.GetHeight() * 0.26f));
																		}
																		else
																		{
																				graphics.DrawLine(p, new PointF(i * 0.25f * this.BarWidth + this.LeftBlank, 0.5f * (this.Height - this.Font.GetHeight() * 0.26f) + this.Font.GetHeight() * 0.26f), new PointF(i * 0.25f * this.BarWidth + this.LeftBlank, this.Height - this.BarWidth));
																		}
																}
																else
																{
																		graphics.DrawLine(p, new PointF(i * 0.25f * this.BarWidth + this.LeftBlank, 0.5f * this.Height), new PointF(i * 0.25f * this.BarWidth + this.LeftBlank, this.Height - this.BarWidth));
																}
														}
														i = i + 4;
												}
										}
										break;
								case BarcodeType.ITF14:
										{
												// Here the frame thickness is 4.8 in the Graphics'
												// own units, with no DPI conversion.
												float penWidth = 4.8f;
												int i = 0;
												graphics.FillRectangle(this.Background, new RectangleF(0, 0, this.Width, this.Height));
												Pen p = GraphicsText.Pen(graphics, this.Foreground, this.BarWidth);
												p.Alignment = PenAlignment.Right;
												while (i < this.Encoding.Length)
												{
														if (this.Encoding[i] == '1')
														{
																if (this.DrawCodeFlag)
																{
																		// As in the pixel path, text shortens the bars to 13
																		// bar widths above the bottom.
																		graphics.DrawLine(p, new PointF(i * this.BarWidth + penWidth + this.LeftBlank, this.BarWidth), new PointF(i * this.BarWidth + penWidth + this.LeftBlank, this.Height - 13f * this.BarWidth));
																}
																else
																{
																		graphics.DrawLine(p, new PointF(i * this.BarWidth + penWidth + this.LeftBlank, this.BarWidth), new PointF(i * this.BarWidth + penWidth + this.LeftBlank, this.Height - this.BarWidth));
																}
														}
														i = i + 1;
												}
												p = GraphicsText.Pen(graphics, this.Foreground, penWidth);
												p.Alignment = PenAlignment.Inset;
												if (this.DrawCodeFlag)
												{
														// The frame ends at the top of the text band when
														// text is shown.
														graphics.DrawRectangle(p, 0, 0, this.Width, this.Height - this.Font.GetHeight() * 0.26f);
												}
												else
												{
														graphics.DrawRectangle(p, 0, 0, this.Width, this.Height);
												}
										}
										break;
								default:
										{
												int i = 0;
												graphics.FillRectangle(this.Background, new RectangleF(0, 0, this.Width, this.Height));
												Pen p = GraphicsText.Pen(graphics, this.Foreground, this.BarWidth);
												p.Alignment = PenAlignment.Right;
												for (i = 0; i < this.Encoding.Length; i++)
												{
														if (this.Encoding[i] == '1')
														{
																// Each '1' module becomes a bar at index × BarWidth
																// + LeftBlank; bars may fall between device pixels.
																graphics.DrawLine(p, new PointF(i * this.BarWidth + this.LeftBlank, this.BarWidth), new PointF(i * this.BarWidth + this.LeftBlank, this.Height - this.BarWidth));
														}
												}
										}
										break;
						}
						if (this.DrawCodeFlag)
						{
								// Text comes after the bars so its cleared bands erase bar
								// segments under the digits.
								this.DrawCode(graphics);
						}
						// Same red notice as the pixel path when no Register call has succeeded.
						if (!successful)
						{
								StringFormat f = new StringFormat();
								f.Alignment = StringAlignment.Center;
								f.LineAlignment = StringAlignment.Center;
								GraphicsText.DrawString(graphics, Resources.Barcode_Unregistered, new Font(Resources.Barcode_Font, 12), Brushes.Red, new RectangleF(0, 0, this.Width, this.Height), f);
						}
				}

				/// <summary>
				/// Places the readable text in drawing units. It uses the same digit positions and
				/// cleared blocks as AlignToPixelDrawCode, expressed as multiples of BarWidth, with
				/// a band height of Font.GetHeight() × 0.26.
				/// </summary>
				private void DrawCode(Graphics graphics)
				{
						StringFormat format = StringFormat.GenericTypographic.Clone() as StringFormat;
						switch (EncodedType)
						{
								case BarcodeType.UPCE:
										// Layout identical to the pixel UPC-E branch: the lower
										// half band is cleared, one 42-module block is cleared,
										// and the first and last digits sit in the blanks.
										graphics.FillRectangle(this.Background, new RectangleF(0, this.Height - this.Font.GetHeight() * 0.26f * 0.5f, this.Width, this.Font.GetHeight() * 0.26f * 0.5f));
										format.Alignment = StringAlignment.Center;
										if (this.RawCode.Length >= 1)
												GraphicsText.DrawString(graphics, this.RawCode[0].ToString(), this.Font, this.FontBrush, new PointF(this.LeftBlank * 0.5f, this.Height - this.Font.GetHeight() * 0.26f), format);
										graphics.FillRectangle(this.Background, new RectangleF(this.LeftBlank + 3 * this.BarWidth, this.Height - this.Font.GetHeight() * 0.26f, 42 * this.BarWidth, this.Font.GetHeight() * 0.26f));
										if (this.RawCode.Length >= 2)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(1, 1), this.Font, this.FontBrush, new PointF(this.LeftBlank + 7 * this.BarWidth, this.Height - Font.GetHeight() * 0.26f), format);
										if (this.RawCode.Length >= 3)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(2, 1), this.Font, this.FontBrush, new PointF(this.LeftBlank + 14 * this.BarWidth, this.Height - this.Font.GetHeight() * 0.26f), format);
										if (this.RawCode.Length >= 4)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(3, 1), this.Font, this.FontBrush, new PointF(this.LeftBlank + 21 * this.BarWidth, this.Height - this.Font.GetHeight() * 0.26f), format);
										if (this.RawCode.Length >= 5)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(4, 1), this.Font, this.FontBrush, new PointF(this.LeftBlank + 28 * this.BarWidth, this.Height - this.Font.GetHeight() * 0.26f), format);
										if (this.RawCode.Length >= 6)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(5, 1), this.Font, this.FontBrush, new PointF(this.LeftBlank + 35 * this.BarWidth, this.Height - this.Font.GetHeight() * 0.26f), format);
										if (this.RawCode.Length >= 7)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(6, 1), this.Font, this.FontBrush, new PointF(this.LeftBlank + 42 * this.BarWidth, this.Height - this.Font.GetHeight() * 0.26f), format);
										if (this.RawCode.Length >= 8)
												GraphicsText.DrawString(graphics, this.RawCode[7].ToString(), this.Font, this.FontBrush, new PointF(this.Width - 0.5f * this.RightBlank, this.Height - this.Font.GetHeight() * 0.26f), format);
										break;
								case BarcodeType.UPCA:
										// Same UPC-A layout as the pixel path: 35-module blocks at
										// 10 and 49, digits at 14…42 and 53…81.
										graphics.FillRectangle(this.Background, new RectangleF(0, this.Height - this.Font.GetHeight() * 0.26f * 0.5f, this.Width, this.Font.GetHeight() * 0.26f * 0.5f));
										format.Alignment = StringAlignment.Center;
										if (this.RawCode.Length >= 1)
												GraphicsText.DrawString(graphics, this.RawCode[0].ToString(), this.Font, this.FontBrush, new PointF(this.LeftBlank * 0.5f, this.Height - this.Font.GetHeight() * 0.26f), format);
										graphics.FillRectangle(this.Background, new RectangleF(this.LeftBlank + 10 * this.BarWidth, this.Height - this.Font.GetHeight() * 0.26f, 35 * this.BarWidth, this.Font.GetHeight() * 0.26f));
										if (this.RawCode.Length >= 2)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(1, 1), this.Font, this.FontBrush, new PointF(this.LeftBlank + 14 * this.BarWidth, this.Height - this.Font.GetHeight() * 0.26f), format);
										if (this.RawCode.Length >= 3)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(2, 1), this.Font, this.FontBrush, new PointF(this.LeftBlank + 21 * this.BarWidth, this.Height - this.Font.GetHeight() * 0.26f), format);
										if (this.RawCode.Length >= 4)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(3, 1), this.Font, this.FontBrush, new PointF(this.LeftBlank + 28 * this.BarWidth, this.Height - this.Font.GetHeight() * 0.26f), format);
										if (this.RawCode.Length >= 5)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(4, 1), this.Font, this.FontBrush, new PointF(this.LeftBlank + 35 * this.BarWidth, this.Height - this.Font.GetHeight() * 0.26f), format);
										if (this.RawCode.Length >= 6)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(5, 1), this.Font, this.FontBrush, new PointF(this.LeftBlank + 42 * this.BarWidth, this.Height - this.Font.GetHeight() * 0.26f), format);
										graphics.FillRectangle(this.Background, new RectangleF(this.LeftBlank + 49 * this.BarWidth, this.Height - this.Font.GetHeight() * 0.26f, 35 * this.BarWidth, this.Font.GetHeight() * 0.26f));
										if (this.RawCode.Length >= 7)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(6, 1), this.Font, this.FontBrush, new PointF(this.LeftBlank + 53 * this.BarWidth, this.Height - this.Font.GetHeight() * 0.26f), format);
										if (this.RawCode.Length >= 8)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(7, 1), this.Font, this.FontBrush, new PointF(this.LeftBlank + 60 * this.BarWidth, this.Height - this.Font.GetHeight() * 0.26f), format);
										if (this.RawCode.Length >= 9)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(8, 1), this.Font, this.FontBrush, new PointF(this.LeftBlank + 67 * this.BarWidth, this.Height - this.Font.GetHeight() * 0.26f), format);
										if (this.RawCode.Length >= 10)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(9, 1), this.Font, this.FontBrush, new PointF(this.LeftBlank + 74 * this.BarWidth, this.Height - this.Font.GetHeight() * 0.26f), format);
										if (this.RawCode.Length >= 11)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(10, 1), this.Font, this.FontBrush, new PointF(this.LeftBlank + 81 * this.BarWidth, this.Height - this.Font.GetHeight() * 0.26f), format);
										if (this.RawCode.Length >= 12)
												GraphicsText.DrawString(graphics, this.RawCode[11].ToString(), this.Font, this.FontBrush, new PointF(this.Width - 0.5f * this.RightBlank, this.Height - this.Font.GetHeight() * 0.26f), format);
										break;
								case BarcodeType.EAN13:
								case BarcodeType.JAN13:
										// Same EAN-13/JAN-13 layout as the pixel path: 42-module
										// blocks at 3 and 49, digits at 7…42 and 53…88.
										graphics.FillRectangle(this.Background, new RectangleF(0, this.Height - this.Font.GetHeight() * 0.26f * 0.5f, this.Width, this.Font.GetHeight() * 0.26f * 0.5f));
										format.Alignment = StringAlignment.Center;
										if (this.RawCode.Length >= 1)
												GraphicsText.DrawString(graphics, this.RawCode[0].ToString(), this.Font, this.FontBrush, new PointF(this.LeftBlank * 0.5f, this.Height - this.Font.GetHeight() * 0.26f), format);
										graphics.FillRectangle(this.Background, new RectangleF(this.LeftBlank + 3 * this.BarWidth, this.Height - this.Font.GetHeight() * 0.26f, 42 * this.BarWidth, this.Font.GetHeight() * 0.26f));
										if (this.RawCode.Length >= 2)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(1, 1), this.Font, this.FontBrush, new PointF(this.LeftBlank + 7 * this.BarWidth, this.Height - this.Font.GetHeight() * 0.26f), format);
										if (this.RawCode.Length >= 3)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(2, 1), this.Font, this.FontBrush, new PointF(this.LeftBlank + 14 * this.BarWidth, this.Height - this.Font.GetHeight() * 0.26f), format);
										if (this.RawCode.Length >= 4)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(3, 1), this.Font, this.FontBrush, new PointF(this.LeftBlank + 21 * this.BarWidth, this.Height - this.Font.GetHeight() * 0.26f), format);
										if (this.RawCode.Length >= 5)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(4, 1), this.Font, this.FontBrush, new PointF(this.LeftBlank + 28 * this.BarWidth, this.Height - this.Font.GetHeight() * 0.26f), format);
										if (this.RawCode.Length >= 6)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(5, 1), this.Font, this.FontBrush, new PointF(this.LeftBlank + 35 * this.BarWidth, this.Height - this.Font.GetHeight() * 0.26f), format);
										if (this.RawCode.Length >= 7)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(6, 1), this.Font, this.FontBrush, new PointF(this.LeftBlank + 42 * this.BarWidth, this.Height - this.Font.GetHeight() * 0.26f), format);
										graphics.FillRectangle(this.Background, new RectangleF(this.LeftBlank + 49 * this.BarWidth, this.Height - this.Font.GetHeight() * 0.26f, 42 * this.BarWidth, this.Font.GetHeight() * 0.26f));
										if (this.RawCode.Length >= 8)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(7, 1), this.Font, this.FontBrush, new PointF(this.LeftBlank + 53 * this.BarWidth, this.Height - this.Font.GetHeight() * 0.26f), format);
										if (this.RawCode.Length >= 9)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(8, 1), this.Font, this.FontBrush, new PointF(this.LeftBlank + 60 * this.BarWidth, this.Height - this.Font.GetHeight() * 0.26f), format);
										if (this.RawCode.Length >= 10)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(9, 1), this.Font, this.FontBrush, new PointF(this.LeftBlank + 67 * this.BarWidth, this.Height - this.Font.GetHeight() * 0.26f), format);
										if (this.RawCode.Length >= 11)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(10, 1), this.Font, this.FontBrush, new PointF(this.LeftBlank + 74 * this.BarWidth, this.Height - this.Font.GetHeight() * 0.26f), format);
										if (this.RawCode.Length >= 12)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(11, 1), this.Font, this.FontBrush, new PointF(this.LeftBlank + 81 * this.BarWidth, this.Height - this.Font.GetHeight() * 0.26f), format);
										if (this.RawCode.Length >= 13)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(12, 1), this.Font, this.FontBrush, new PointF(this.LeftBlank + 88 * this.BarWidth, this.Height - this.Font.GetHeight() * 0.26f), format);
										break;
								case BarcodeType.EAN8:
										// Same EAN-8 layout as the pixel path: 28-module blocks at
										// 3 and 35, digits at 7…28 and 39…60.
										graphics.FillRectangle(this.Background, new RectangleF(0, this.Height - this.Font.GetHeight() * 0.26f * 0.5f, this.Width, this.Font.GetHeight() * 0.26f * 0.5f));
										format.Alignment = StringAlignment.Center;
										graphics.FillRectangle(this.Background, new RectangleF(this.LeftBlank + 3 * this.BarWidth, this.Height - this.Font.GetHeight() * 0.26f, 28 * this.BarWidth, this.Font.GetHeight() * 0.26f));
										if (this.RawCode.Length >= 1)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(0, 1), this.Font, this.FontBrush, new PointF(this.LeftBlank + 7 * this.BarWidth, this.Height - this.Font.GetHeight() * 0.26f), format);
										if (this.RawCode.Length >= 2)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(1, 1), this.Font, this.FontBrush, new PointF(this.LeftBlank + 14 * this.BarWidth, this.Height - this.Font.GetHeight() * 0.26f), format);
										if (this.RawCode.Length >= 3)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(2, 1), this.Font, this.FontBrush, new PointF(this.LeftBlank + 21 * this.BarWidth, this.Height - this.Font.GetHeight() * 0.26f), format);
										if (this.RawCode.Length >= 4)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(3, 1), this.Font, this.FontBrush, new PointF(this.LeftBlank + 28 * this.BarWidth, this.Height - this.Font.GetHeight() * 0.26f), format);
										graphics.FillRectangle(this.Background, new RectangleF(this.LeftBlank + 35 * this.BarWidth, this.Height - this.Font.GetHeight() * 0.26f, 28 * this.BarWidth, this.Font.GetHeight() * 0.26f));
										if (this.RawCode.Length >= 5)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(4, 1), this.Font, this.FontBrush, new PointF(this.LeftBlank + 39 * this.BarWidth, this.Height - this.Font.GetHeight() * 0.26f), format);
										if (this.RawCode.Length >= 6)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(5, 1), this.Font, this.FontBrush, new PointF(this.LeftBlank + 46 * this.BarWidth, this.Height - this.Font.GetHeight() * 0.26f), format);
										if (this.RawCode.Length >= 7)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(6, 1), this.Font, this.FontBrush, new PointF(this.LeftBlank + 53 * this.BarWidth, this.Height - this.Font.GetHeight() * 0.26f), format);
										if (this.RawCode.Length >= 8)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(7, 1), this.Font, this.FontBrush, new PointF(this.LeftBlank + 60 * this.BarWidth, this.Height - this.Font.GetHeight() * 0.26f), format);
										break;
								case BarcodeType.Bookland:
								case BarcodeType.ISBN:
										// Bottom row as EAN-13, followed by the ISBN text line on
										// top.
										graphics.FillRectangle(this.Background, new RectangleF(0, this.Height - this.Font.GetHeight() * 0.26f * 0.5f, this.Width, this.Font.GetHeight() * 0.26f * 0.5f));
										format.Alignment = StringAlignment.Center;
										if (this.RawCode.Length >= 1)
												GraphicsText.DrawString(graphics, this.RawCode[0].ToString(), this.Font, this.FontBrush, new PointF(this.LeftBlank * 0.5f, this.Height - this.Font.GetHeight() * 0.26f), format);
										graphics.FillRectangle(this.Background, new RectangleF(this.LeftBlank + 3 * this.BarWidth, this.Height - this.Font.GetHeight() * 0.26f, 42 * this.BarWidth, this.Font.GetHeight() * 0.26f));
										if (this.RawCode.Length >= 2)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(1, 1), this.Font, this.FontBrush, new PointF(this.LeftBlank + 7 * this.BarWidth, this.Height - this.Font.GetHeight() * 0.26f), format);
										if (this.RawCode.Length >= 3)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(2, 1), this.Font, this.FontBrush, new PointF(this.LeftBlank + 14 * this.BarWidth, this.Height - this.Font.GetHeight() * 0.26f), format);
										if (this.RawCode.Length >= 4)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(3, 1), this.Font, this.FontBrush, new PointF(this.LeftBlank + 21 * this.BarWidth, this.Height - this.Font.GetHeight() * 0.26f), format);
										if (this.RawCode.Length >= 5)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(4, 1), this.Font, this.FontBrush, new PointF(this.LeftBlank + 28 * this.BarWidth, this.Height - this.Font.GetHeight() * 0.26f), format);
										if (this.RawCode.Length >= 6)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(5, 1), this.Font, this.FontBrush, new PointF(this.LeftBlank + 35 * this.BarWidth, this.Height - this.Font.GetHeight() * 0.26f), format);
										if (this.RawCode.Length >= 7)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(6, 1), this.Font, this.FontBrush, new PointF(this.LeftBlank + 42 * this.BarWidth, this.Height - this.Font.GetHeight() * 0.26f), format);
										graphics.FillRectangle(this.Background, new RectangleF(this.LeftBlank + 49 * this.BarWidth, this.Height - this.Font.GetHeight() * 0.26f, 42 * this.BarWidth, this.Font.GetHeight() * 0.26f));
										if (this.RawCode.Length >= 8)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(7, 1), this.Font, this.FontBrush, new PointF(this.LeftBlank + 53 * this.BarWidth, this.Height - this.Font.GetHeight() * 0.26f), format);
										if (this.RawCode.Length >= 9)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(8, 1), this.Font, this.FontBrush, new PointF(this.LeftBlank + 60 * this.BarWidth, this.Height - this.Font.GetHeight() * 0.26f), format);
										if (this.RawCode.Length >= 10)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(9, 1), this.Font, this.FontBrush, new PointF(this.LeftBlank + 67 * this.BarWidth, this.Height - this.Font.GetHeight() * 0.26f), format);
										if (this.RawCode.Length >= 11)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(10, 1), this.Font, this.FontBrush, new PointF(this.LeftBlank + 74 * this.BarWidth, this.Height - this.Font.GetHeight() * 0.26f), format);
										if (this.RawCode.Length >= 12)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(11, 1), this.Font, this.FontBrush, new PointF(this.LeftBlank + 81 * this.BarWidth, this.Height - this.Font.GetHeight() * 0.26f), format);
										if (this.RawCode.Length >= 13)
												GraphicsText.DrawString(graphics, this.RawCode.Substring(12, 1), this.Font, this.FontBrush, new PointF(this.LeftBlank + 88 * this.BarWidth, this.Height - this.Font.GetHeight() * 0.26f), format);

										// Same ISBN body extraction, mod-11 check digit, group
										// detection and formatting as the pixel branch.
										if (this.RawCode.Length >= 12)
										{
												string code = this.RawCode.Substring(3, 9);
												int sum = 0;
												int i = 0;
												for (i = 0; i <= 8; i++)
												{
														sum += int.Parse(code[i].ToString()) * (10 - i);
												}
												sum = sum % 11;
												sum = 11 - sum;
												if (sum == 10)
												{
														code = code + "X";
												}
												else if (sum == 11)
												{
														code = code + "0";
												}
												else
												{
														code = code + sum.ToString();
												}

												string result = "";
												if (string.IsNullOrEmpty(this.CharacterTemplate))
												{
														int count = 0;
														result = "ISBN ";
														i = int.Parse(code.Substring(0, 1));
														if (i >= 0 && i <= 7)
														{
																result = result + code.Substring(0, 1);
																count = 1;
														}
														else
														{
																i = int.Parse(code.Substring(0, 2));
																if (i >= 80 && i <= 94)
																{
																		result = result + code.Substring(0, 2);
																		count = 2;
																}
																else
																{
																		i = int.Parse(code.Substring(0, 3));
																		if (i >= 950 && i <= 997)
																		{
																				result = result + code.Substring(0, 3);
																				count = 3;
																		}
																		else
																		{
																				i = int.Parse(code.Substring(0, 4));
																				if (i >= 9980 && i <= 9989)
																				{
																						result = result + code.Substring(0, 4);
																						count = 4;
																				}
																				else
																				{
																						i = int.Parse(code.Substring(0, 5));
																						if (i >= 99900 && i <= 99999)
																						{
																								result = result + code.Substring(0, 5);
																								count = 5;
																						}
																				}
																		}
																}
														}

														result = result + "-" + code.Substring(count, 3) + "-" +
																code.Substring(count + 3, 6 - count) + "-" + code.Substring(9, 1);
												}
												else
												{
														result = this.FormatCharacterTemplate(code);
												}
												// Drawn at the top with CodeAlignment, whatever
												// CodePosition holds.
												this.DrawCodeDefault(graphics, result, BarcodeCodePosition.Top, this.CodeAlignment);
										}
										break;
								case BarcodeType.Code39:
								case BarcodeType.Code39Extended:
										string tempCode;
										// A template wins; otherwise ShowStartStopChar decides
										// whether '*' frames the code.
										if (!string.IsNullOrEmpty(this.CharacterTemplate))
										{
												tempCode = this.FormatCharacterTemplate(this.RawCode);
										}
										else
										{
												if (this.ShowStartStopChar)
												{
														tempCode = "*" + this.RawCode + "*";
												}
												else
												{
														tempCode = this.RawCode;
												}
										}
										this.DrawCodeDefault(graphics, tempCode, this.CodePosition, this.CodeAlignment);
										break;
								default:
										// Remaining types print the raw code or its template form
										// through the shared layout.
										tempCode = this.RawCode;
										if (!string.IsNullOrEmpty(this.CharacterTemplate))
										{
												tempCode = this.FormatCharacterTemplate(this.RawCode);
										}
										this.DrawCodeDefault(graphics, tempCode, this.CodePosition, this.CodeAlignment);
										break;
						}
				}

				/// <summary>
				/// Each '?' in CharacterTemplate takes the next character of code, and every other
				/// template character is copied. For example, "??-??" with "1234" gives "12-34",
				/// and with "123456" also gives "12-34" because characters beyond the last '?' are
				/// never used.
				/// </summary>
				private string FormatCharacterTemplate(string code)
				{
						string formatedCode = "";
						int j = 0;
						for (int i = 0; i < this.CharacterTemplate.Length; i++)
						{
								// Output stops as soon as code runs out, so "??-??" with "12"
								// gives just "12", dropping the literal '-'.
								if (j >= code.Length)
								{
										break;
								}
								if (this.CharacterTemplate[i] != '?')
								{
										formatedCode += this.CharacterTemplate[i];
								}
								else
								{
										formatedCode += code[j];
										j++;
								}
						}
						return formatedCode;
				}

				/// <summary>
				/// Lays out a string one character at a time in drawing units. Widths stay floats,
				/// so positions need no int truncation, and WordSpacing is added without DPI
				/// conversion.
				/// </summary>
				private void DrawCodeDefault(Graphics graphics, string code, BarcodeCodePosition pos, Alignment alignment)
				{
						if (string.IsNullOrEmpty(code))
						{
								return;
						}
						StringFormat format = StringFormat.GenericTypographic.Clone() as StringFormat;
						format.Alignment = StringAlignment.Near;
						float startPosition = 0;
						float positionY = 0;
						float positionX = 0;
						if (pos == BarcodeCodePosition.Bottom)
						{
								// A bottom band starts one band height above Height; a top band
								// starts at 0.
								positionY = this.Height - this.Font.GetHeight() * 0.26f;
						}
						else
						{
								positionY = 0;
						}
						float[] width = new float[code.Length];
						for (int i = 0; i < code.Length; i++)
						{
								if (code.Substring(i, 1) == " ")
								{
										// Spaces take the width of "8", because a lone space
										// measured with the typographic format can come back with
										// no width.
										width[i] = GraphicsText.MeasureString(graphics, "8", this.Font, new PointF(positionX, positionY), format).Width + this.WordSpacing;
								}
								else
								{
										width[i] = GraphicsText.MeasureString(graphics, code.Substring(i, 1), this.Font, new PointF(positionX, positionY), format).Width + this.WordSpacing;
								}
								positionX += width[i];
						}
						if (positionX > 0)
						{
								// Removes the spacing after the last glyph, so the line length
								// spans only glyphs and the gaps between them.
								positionX -= this.WordSpacing;
						}
						switch (alignment)
						{
								case Alignment.Center:
										// Centres within the area between the blanks; a line wider
										// than that area starts left of the blank. Alignment
										// values not listed keep start 0.
										startPosition = this.LeftBlank + (this.Width - this.LeftBlank - this.RightBlank - positionX) * 0.5f;
										break;
								case Alignment.Left:
										startPosition = this.LeftBlank;
										break;
								case Alignment.Right:
										startPosition = this.Width - this.RightBlank - positionX;
										break;
						}
						// The full-width band is cleared before drawing, erasing bars behind the
						// text.
						graphics.FillRectangle(this.Background, new RectangleF(0, positionY, this.Width, this.Font.GetHeight() * 0.26f));
						for (int i = 0; i < code.Length; i++)
						{
								GraphicsText.DrawString(graphics, code.Substring(i, 1), this.Font, this.FontBrush, startPosition, positionY, format);
								startPosition += width[i];
						}
				}

				/// <summary>
				/// When false only bars are drawn: PostNet and ITF-14 bars use the full height, and
				/// no text or text band is produced.
				/// </summary>
				private bool _DrawCodeFlag = false;

				/// <summary>
				/// True:Render barcode image with readable string.
				/// </summary>
				[Obfuscation(Exclude = true)]
				public bool DrawCodeFlag
				{
						get
						{
								return this._DrawCodeFlag;
						}
						set
						{
								this._DrawCodeFlag = value;
						}
				}

				private bool _ShowStartStopChar = false;
				/// <summary>
				/// Shared by every instance in the process. Each Register call that reaches
				/// verification overwrites it with the result, and any exception in Register sets
				/// it to false.
				/// </summary>
				private static bool successful;

				/// <summary>
				/// True:Render barcode image with Start/Stop character.
				/// </summary>
				[Obfuscation(Exclude = true)]
				public bool ShowStartStopChar
				{
						// Only Code39 and Code39Extended read this, and only when no
						// CharacterTemplate is set.
						get { return this._ShowStartStopChar; }
						set
						{
								this._ShowStartStopChar = value;
						}
				}

				#endregion

				#region methods

				public bool CheckRawCode(string code)
				{
						string msg;
						// Validates without assigning. It returns false when no encoder is set and
						// discards the encoder's message. RawCode's setter additionally requires
						// the value to be non-empty and different from the current code.
						if (this.InlineBarcode != null && this.InlineBarcode.CheckRawCode(code, out msg))
						{
								return true;
						}
						else
						{
								return false;
						}
				}

				private IBarcode _InlineBarcode;

				/// <summary>
				/// Verifies a Base64 RSA PKCS#1 signature over the SHA-1 hash of the ASCII bytes of
				/// this type's name followed by an assembly name. The result goes into the static
				/// flag that controls the red notice.
				/// </summary>
				[Obfuscation(Exclude = true)]
				public static void Register(string signature)
				{
						try
						{
								RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
								// The key is given as an XML RSAKeyValue holding only modulus and
								// exponent, so this object can verify but not sign.
								rsa.FromXmlString("<RSAKeyValue><Modulus>5lQTV2TSV9BBgtPBb4MCDuUToa5liMCCwMsPBv0l1LaXoAEqXB3BxII4HksuC5Qd</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>");
								RSAPKCS1SignatureDeformatter r = new RSAPKCS1SignatureDeformatter(rsa);
								r.SetHashAlgorithm("SHA1");
								// Invalid Base64, a rejected signature or any other exception from
								// these calls ends in the catch, which leaves the flag false.
								byte[] regDataSign = Convert.FromBase64String(signature);
								SHA1Managed sha = new SHA1Managed();
								string appName = typeof(BarcodeElement).Name;
								// The entry assembly is tried first; it can be null, for example
								// when managed code is started from unmanaged code, and then this
								// attempt is skipped.
								Assembly asb = System.Reflection.Assembly.GetEntryAssembly();
								if (asb != null)
								{
										byte[] hash = sha.ComputeHash(System.Text.Encoding.ASCII.GetBytes(appName + asb.GetName().Name));
										successful = r.VerifySignature(hash, regDataSign);
								}
								// Falls back to the assembly that called Register when the entry
								// assembly is missing or its name did not verify.
								if (!successful)
								{
										asb = System.Reflection.Assembly.GetCallingAssembly();
										byte[] hash = sha.ComputeHash(System.Text.Encoding.ASCII.GetBytes(appName + asb.GetName().Name));
										successful = r.VerifySignature(hash, regDataSign);
								}
						}
						catch
						{
								// Any failure here leaves the notice drawn on every later render.
								successful = false;
						}
				}

				#endregion
		}
}
