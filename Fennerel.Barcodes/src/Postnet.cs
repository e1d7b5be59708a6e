#region Using Directives

using System.Text;
using Fennerel.Barcodes.Properties;

#endregion

namespace Fennerel.Barcodes
{
	/// <summary>
	/// A class that encodes to POSTNET: a ZIP (5 digits), ZIP+4 (9) or delivery point (11) code
	/// and a check digit, each digit five bars of which two are full, between two full frame bars.
	/// The encoding has one character a bar: '1' a full bar, '0' a half bar. ZXing has no writer
	/// for it.
	/// </summary>
	internal class Postnet : Barcode
	{
		/// <summary>
		/// The bars of the digits 0 to 9 (weights 7, 4, 2, 1, 0; 0 is 7 + 4).
		/// </summary>
		private static readonly string[] Digits = { "11000", "00011", "00101", "00110", "01001", "01010", "01100", "10001", "10010", "10100" };

		#region Barcode Members

		public override bool CheckRawCode(string old, out string @new)
		{
			@new = old;
			if (!Symbology.IsDigits(old))
			{
				@new = Resources.Postnet_NumericOnly;
				return false;
			}
			if (old.Length != 5 && old.Length != 9 && old.Length != 11)
			{
				@new = Resources.Postnet_NumericOnly2;
				return false;
			}
			return true;
		}

		public override string Encode()
		{
			StringBuilder result = new StringBuilder("1");
			int sum = 0;
			foreach (char c in this.RawCode)
			{
				result.Append(Digits[c - '0']);
				sum += c - '0';
			}
			// The check digit brings the sum of all digits to a multiple of 10.
			result.Append(Digits[(10 - sum % 10) % 10]);
			result.Append('1');
			return result.ToString();
		}

		#endregion
	}
}
