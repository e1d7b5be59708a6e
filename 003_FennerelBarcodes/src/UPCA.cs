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
			if (!Symbology.IsDigits(old))
			{
				@new = Resources.UPCA_NumericOnly;
				return false;
			}
			if (old.Length != 11 && old.Length != 12)
			{
				@new = Resources.UPCA_InvalidCodeLength;
				return false;
			}
			@new = Symbology.AppendCheckDigit(old.Substring(0, 11));
			return true;
		}

		public override string Encode()
		{
			return Symbology.Encode(new EAN13Writer(), "0" + this.RawCode);
		}

		#endregion
	}
}
