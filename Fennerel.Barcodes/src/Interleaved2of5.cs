#region Using Directives

using Fennerel.Barcodes.Properties;
using ZXing.OneD;

#endregion

namespace Fennerel.Barcodes
{
	/// <summary>
	/// A class that encodes to Interleaved 2 of 5: digits in pairs, the first of a pair in the bars
	/// and the second in the spaces, so the code needs an even number of digits.
	/// </summary>
	internal class Interleaved2of5 : Barcode
	{
		#region Barcode Members

		public override bool CheckRawCode(string old, out string @new)
		{
			if (!Symbology.IsDigits(old))
			{
				@new = Resources.EI25_NumericOnly;
				return false;
			}
			if (old.Length % 2 != 0 || Symbology.Encode(new ITFWriter(), old).Length == 0)
			{
				@new = Resources.EI25_InvalidCodeLength;
				return false;
			}
			@new = old;
			return true;
		}

		public override string Encode()
		{
			return Symbology.Encode(new ITFWriter(), this.RawCode);
		}

		#endregion
	}
}
