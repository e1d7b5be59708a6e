#region Using Directives

using Fennerel.Barcodes.Properties;

#endregion

namespace Fennerel.Barcodes
{
	/// <summary>
	/// A class that encodes to the 5-digit UPC/EAN add-on (47 modules): a checksum (3 times the
	/// digits in odd places plus 9 times those in even places, modulo 10) picks the parity of the
	/// five digits; it is not written as a digit. ZXing has no writer for it.
	/// </summary>
	internal class UPCSupplement5 : Barcode
	{
		private static readonly string[] Parities = { "GGLLL", "GLGLL", "GLLGL", "GLLLG", "LGGLL", "LLGGL", "LLLGG", "LGLGL", "LGLLG", "LLGLG" };

		#region Barcode Members

		public override bool CheckRawCode(string old, out string @new)
		{
			@new = old;
			if (!Symbology.IsDigits(old))
			{
				@new = Resources.UPCSupplement5_NumericOnly;
				return false;
			}
			if (old.Length != 5)
			{
				@new = Resources.UPCSupplement5_InvalidCodeLength;
				return false;
			}
			return true;
		}

		public override string Encode()
		{
			string code = this.RawCode;
			int checksum = (3 * (code[0] + code[2] + code[4] - 3 * '0') + 9 * (code[1] + code[3] - 2 * '0')) % 10;
			return Symbology.AddOn(code, Parities[checksum]);
		}

		#endregion
	}
}
