#region Using Directives

using Fennerel.Barcodes.Properties;
using ZXing.OneD;

#endregion

namespace Fennerel.Barcodes
{
	/// <summary>
	/// A class that encodes to Codabar (NW-7): a start character A to D, the digits and
	/// - $ : / . +, and a stop character A to D. The start and stop characters are part of the raw
	/// code, in either case.
	/// </summary>
	internal class Codabar : Barcode
	{
		#region Barcode Members

		public override bool CheckRawCode(string old, out string @new)
		{
			@new = old;
			if (string.IsNullOrEmpty(old) || old.Length < 2)
			{
				@new = Resources.Codabar_InvalidCodeLength;
				return false;
			}
			if ("ABCDabcd".IndexOf(old[0]) < 0)
			{
				@new = Resources.Codabar_InvalidStartCharacter;
				return false;
			}
			if ("ABCDabcd".IndexOf(old[old.Length - 1]) < 0)
			{
				@new = Resources.Codabar_InvalidStopCharacter;
				return false;
			}
			for (int i = 1; i < old.Length - 1; i++)
			{
				if ("0123456789-$:/.+".IndexOf(old[i]) < 0)
				{
					@new = Resources.Codabar_NumericOnly;
					return false;
				}
			}
			return true;
		}

		public override string Encode()
		{
			return Symbology.Encode(new CodaBarWriter(), this.RawCode);
		}

		#endregion
	}
}
