#region Using Directives

using System.Collections.Generic;
using System.Text;
using ZXing;
using ZXing.OneD;

#endregion

namespace Fennerel.Barcodes
{
	/// <summary>
	/// Pieces the encoders share: ZXing's module arrays written as the '1'/'0' strings
	/// BarcodeElement draws, the GS1 modulo-10 check digit, and the EAN digit patterns the UPC
	/// add-ons are built from.
	/// </summary>
	internal static class Symbology
	{
		/// <summary>
		/// The modules ZXing gives for the code, or "" when ZXing refuses it.
		/// </summary>
		internal static string Encode(OneDimensionalCodeWriter writer, string code, IDictionary<EncodeHintType, object> hints)
		{
			bool[] modules;
			try
			{
				modules = hints == null ? writer.encode(code) : writer.encode(code, hints);
			}
			catch (System.ArgumentException)
			{
				return "";
			}
			StringBuilder result = new StringBuilder(modules.Length);
			foreach (bool bar in modules)
			{
				result.Append(bar ? '1' : '0');
			}
			return result.ToString();
		}

		internal static string Encode(OneDimensionalCodeWriter writer, string code)
		{
			return Encode(writer, code, null);
		}

		/// <summary>
		/// Appends the GS1 check digit (weights 3 and 1 from the right), as EAN, UPC and ITF-14 use.
		/// </summary>
		internal static string AppendCheckDigit(string digits)
		{
			return OneDimensionalCodeWriter.CalculateChecksumDigitModulo10(digits);
		}

		/// <summary>
		/// The check of EAN, UPC-A and ITF-14: length digits, or length + 1 with a check digit. The
		/// check digit is always computed again, so a wrong one is corrected; a code that is not
		/// digits or not of those lengths gives the message for it.
		/// </summary>
		internal static bool CheckDigits(string old, int length, string numericOnly, string invalidLength, out string @new)
		{
			if (!IsDigits(old))
			{
				@new = numericOnly;
				return false;
			}
			if (old.Length != length && old.Length != length + 1)
			{
				@new = invalidLength;
				return false;
			}
			@new = AppendCheckDigit(old.Substring(0, length));
			return true;
		}

		/// <summary>
		/// True when the code is not empty and holds the digits 0 to 9 only.
		/// </summary>
		internal static bool IsDigits(string code)
		{
			return !string.IsNullOrEmpty(code) && Barcode.CheckNumericOnly(code);
		}

		/// <summary>
		/// The 7-module EAN patterns of the digits 0 to 9: set A (odd parity, "L") and set B (even
		/// parity, "G").
		/// </summary>
		internal static readonly string[] LPatterns = { "0001101", "0011001", "0010011", "0111101", "0100011", "0110001", "0101111", "0111011", "0110111", "0001011" };
		internal static readonly string[] GPatterns = { "0100111", "0110011", "0011011", "0100001", "0011101", "0111001", "0000101", "0010001", "0001001", "0010111" };

		/// <summary>
		/// An EAN add-on: the start "1011", then each digit in set A or B as parity says ('L' or
		/// 'G'), the digits separated by "01".
		/// </summary>
		internal static string AddOn(string digits, string parity)
		{
			StringBuilder result = new StringBuilder("1011");
			for (int i = 0; i < digits.Length; i++)
			{
				if (i > 0)
				{
					result.Append("01");
				}
				int digit = digits[i] - '0';
				result.Append(parity[i] == 'L' ? LPatterns[digit] : GPatterns[digit]);
			}
			return result.ToString();
		}
	}
}
