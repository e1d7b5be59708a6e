#region Using Directives

using Fennerel.Barcodes.Properties;
using ZXing.OneD;

#endregion

namespace Fennerel.Barcodes
{
	/// <summary>
	/// A class that encodes to EAN-8 (67 modules).
	/// </summary>
	internal class EAN8 : Barcode
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the EAN8 class.
		/// </summary>
		public EAN8()
		{
			this.LeftBlank		=	3f;
			this.RightBlank		=	3f;
			this.Height			=	23.31f;
		}

		#endregion

		#region Barcode Members

		/// <summary>
		/// Takes 7 digits, or 8 with a check digit. The check digit is always computed
		/// again, so a wrong one is corrected.
		/// </summary>
		public override bool CheckRawCode(string old, out string @new)
		{
			return Symbology.CheckDigits(old, 7, Resources.EAN8_NumericOnly, Resources.EAN8_InvalidCodeLength, out @new);
		}

		public override string Encode()
		{
			return Symbology.Encode(new EAN8Writer(), this.RawCode);
		}

		#endregion
	}
}
