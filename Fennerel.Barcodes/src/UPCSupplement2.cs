#region Using Directives

using Fennerel.Barcodes.Properties;

#endregion

namespace Fennerel.Barcodes
{
	/// <summary>
	/// A class that encodes to the 2-digit UPC/EAN add-on (20 modules): the value modulo 4 picks
	/// the parity of the two digits (LL, LG, GL, GG). ZXing has no writer for it.
	/// </summary>
	internal class UPCSupplement2 : Barcode
	{
		private static readonly string[] Parities = { "LL", "LG", "GL", "GG" };

		#region Barcode Members

		public override bool CheckRawCode(string old, out string @new)
		{
			@new = old;
			if (!Symbology.IsDigits(old))
			{
				@new = Resources.UPCSupplement2_NumericOnly;
				return false;
			}
			if (old.Length != 2)
			{
				@new = Resources.UPCSupplement2_InvalidCodeLength;
				return false;
			}
			return true;
		}

		public override string Encode()
		{
			return Symbology.AddOn(this.RawCode, Parities[int.Parse(this.RawCode) % 4]);
		}

		#endregion
	}
}
