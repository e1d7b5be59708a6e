#region Using Directives

using Fennerel.Barcodes.Properties;
using ZXing.OneD;

#endregion

namespace Fennerel.Barcodes
{
	/// <summary>
	/// A class that encodes to UPC-A: an EAN-13 with the leading digit 0 (95 modules).
	/// </summary>
	internal class UPCA : Barcode
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the UPCA class.
		/// </summary>
		public UPCA()
		{
			this.LeftBlank		=	3f;
			this.RightBlank		=	3f;
			this.Height			=	23.31f;
		}

		#endregion

		#region Barcode Members

		/// <summary>
		/// Takes 11 digits, or 12 with a check digit. The check digit is always computed
		/// again, so a wrong one is corrected.
		/// </summary>
		public override bool CheckRawCode(string old, out string @new)
		{
			return Symbology.CheckDigits(old, 11, Resources.UPCA_NumericOnly, Resources.UPCA_InvalidCodeLength, out @new);
		}

		public override string Encode()
		{
			return Symbology.Encode(new EAN13Writer(), "0" + this.RawCode);
		}

		#endregion
	}
}
