#region Using Directives

using Fennerel.Barcodes.Properties;
using ZXing.OneD;

#endregion

namespace Fennerel.Barcodes
{
	/// <summary>
	/// A class that encodes to EAN-13 (95 modules).
	/// </summary>
	internal class EAN13 : Barcode
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the EAN13 class.
		/// </summary>
		public EAN13()
		{
			this.LeftBlank		=	3f;
			this.RightBlank		=	0.5f;
			this.Height			=	23.31f;
		}

		#endregion

		#region Barcode Members

		/// <summary>
		/// Takes 12 digits, or 13 with a check digit. The check digit is always computed
		/// again, so a wrong one is corrected.
		/// </summary>
		public override bool CheckRawCode(string old, out string @new)
		{
			return Symbology.CheckDigits(old, 12, Resources.EAN13_NumericOnly, Resources.EAN13_CodeLengthInvalid, out @new);
		}

		public override string Encode()
		{
			return Symbology.Encode(new EAN13Writer(), this.RawCode);
		}

		#endregion
	}
}
