#region Using Directives

using System.Text;
using Fennerel.Barcodes.Properties;

#endregion

namespace Fennerel.Barcodes
{
	/// <summary>
	/// A class that encodes to Standard (Industrial) 2 of 5. Every digit is five bars, two of them
	/// wide; the spaces between bars are all narrow. A narrow bar is one module and a wide bar
	/// three, each followed by a one-module space. Start is wide, wide, narrow; stop is wide,
	/// narrow, wide. ZXing has no writer for it.
	/// </summary>
	internal class Standard2of5 : Barcode
	{
		#region Barcode Members

		/// <summary>
		/// The bars of the digits 0 to 9, 'W' for wide and 'N' for narrow.
		/// </summary>
		private static readonly string[] Digits = { "NNWWN", "WNNNW", "NWNNW", "WWNNN", "NNWNW", "WNWNN", "NWWNN", "NNNWW", "WNNWN", "NWNWN" };

		public override bool CheckRawCode(string old, out string @new)
		{
			if (!Symbology.IsDigits(old))
			{
				@new = Resources.Standard2of5_NumericOnly;
				return false;
			}
			@new = old;
			return true;
		}

		public override string Encode()
		{
			StringBuilder bars = new StringBuilder("WWN");
			foreach (char c in this.RawCode)
			{
				bars.Append(Digits[c - '0']);
			}
			bars.Append("WNW");
			StringBuilder result = new StringBuilder();
			for (int i = 0; i < bars.Length; i++)
			{
				result.Append(bars[i] == 'W' ? "111" : "1");
				// No space after the last bar of the stop pattern.
				if (i < bars.Length - 1)
				{
					result.Append('0');
				}
			}
			return result.ToString();
		}

		#endregion
	}
}
