#region Using Directives

using Fennerel.Barcodes.Properties;
using ZXing.OneD;

#endregion

namespace Fennerel.Barcodes
{
	/// <summary>
	/// A class that encodes to ITF-14: Interleaved 2 of 5 of 14 digits, drawn inside a bearer frame.
	/// </summary>
	internal class ITF14 : Barcode
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the ITF14 class.
		/// </summary>
		public ITF14()
		{
			// BarcodeElement shifts the bars 4.8 right and draws a 4.8 wide bearer frame over the
			// edges, so the right blank is 2 x 4.8 wider than the left to keep the bars centred.
			this.LeftBlank		=	5f;
			this.RightBlank		=	14.6f;
			this.Height			=	32f;
		}

		#endregion

		#region Barcode Members

		/// <summary>
		/// Takes 13 digits, or 14 with a check digit. The check digit is always computed
		/// again, so a wrong one is corrected.
		/// </summary>
		public override bool CheckRawCode(string old, out string @new)
		{
			return Symbology.CheckDigits(old, 13, Resources.EITF14_NumericOnly, Resources.EITF14_InvalidCodeLength, out @new);
		}

		public override string Encode()
		{
			return Symbology.Encode(new ITFWriter(), this.RawCode);
		}

		#endregion
	}
}
