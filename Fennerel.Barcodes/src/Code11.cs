#region Using Directives

using System.Text;
using Fennerel.Barcodes.Properties;

#endregion

namespace Fennerel.Barcodes
{
	/// <summary>
	/// A class that encodes to Code 11 (USD-8): the digits and '-', each five elements (bar, space,
	/// bar, space, bar) of which one or two are wide, between the start/stop character. The check
	/// character C follows the data, and K after it when the data has 10 characters or more. A
	/// narrow element is one module and a wide one two; characters are parted by a narrow space.
	/// ZXing has no writer for it.
	/// </summary>
	internal class Code11 : Barcode
	{
		private const string Characters = "0123456789-";

		/// <summary>
		/// The elements of 0 to 9, '-' and the start/stop character, '1' for wide and '0' for narrow.
		/// </summary>
		private static readonly string[] Patterns = { "00001", "10001", "01001", "11000", "00101", "10100", "01100", "00011", "10010", "10000", "00100", "00110" };

		#region Barcode Members

		public override bool CheckRawCode(string old, out string @new)
		{
			@new = old;
			if (string.IsNullOrEmpty(old))
			{
				@new = Resources.Code11_InvalidCharacter;
				return false;
			}
			foreach (char c in old)
			{
				if (Characters.IndexOf(c) < 0)
				{
					@new = Resources.Code11_InvalidCharacter;
					return false;
				}
			}
			return true;
		}

		public override string Encode()
		{
			string code = this.RawCode + CheckCharacter(this.RawCode, 10);
			if (this.RawCode.Length >= 10)
			{
				code += CheckCharacter(code, 9);
			}
			StringBuilder result = new StringBuilder();
			Append(result, Patterns[11]);
			foreach (char c in code)
			{
				result.Append('0');
				Append(result, Patterns[Characters.IndexOf(c)]);
			}
			result.Append('0');
			Append(result, Patterns[11]);
			return result.ToString();
		}

		/// <summary>
		/// Modulo 11 of the character values ('-' is 10) weighted 1, 2, ... maxWeight from the right
		/// and then again from 1; a 10 is written as '-'.
		/// </summary>
		private static char CheckCharacter(string code, int maxWeight)
		{
			int sum = 0;
			for (int i = 0; i < code.Length; i++)
			{
				sum += Characters.IndexOf(code[code.Length - 1 - i]) * (i % maxWeight + 1);
			}
			return Characters[sum % 11];
		}

		private static void Append(StringBuilder result, string pattern)
		{
			for (int i = 0; i < pattern.Length; i++)
			{
				char module = i % 2 == 0 ? '1' : '0';
				result.Append(module, pattern[i] == '1' ? 2 : 1);
			}
		}

		#endregion
	}
}
