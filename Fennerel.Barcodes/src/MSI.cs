#region Using Directives

using Fennerel.Barcodes.Properties;
using ZXing.OneD;

#endregion

namespace Fennerel.Barcodes
{
	/// <summary>
	/// A class that encodes to MSI (Modified Plessey). The variant says which check digits follow
	/// the data: one modulo 10 (MSIMod10), two modulo 10 (MSI2Mod10), one modulo 11 (MSIMod11),
	/// modulo 11 then modulo 10 (MSIMod11Mod10), or none (ModifiedPlessey). ZXing writes the bars;
	/// it adds no check digit itself.
	/// </summary>
	internal class MSI : Barcode
	{
		private BarcodeType _Variant;

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the MSI class for one of the MSI barcode types.
		/// </summary>
		public MSI(BarcodeType variant)
		{
			this._Variant = variant;
		}

		#endregion

		#region Barcode Members

		public override bool CheckRawCode(string old, out string @new)
		{
			@new = old;
			if (!Symbology.IsDigits(old))
			{
				@new = Resources.MSI_NumericOnly;
				return false;
			}
			return true;
		}

		public override string Encode()
		{
			string code = this.RawCode;
			switch (this._Variant)
			{
				case BarcodeType.MSIMod10: code += Mod10(code); break;
				case BarcodeType.MSI2Mod10: code += Mod10(code); code += Mod10(code); break;
				case BarcodeType.MSIMod11: code += Mod11(code); break;
				case BarcodeType.MSIMod11Mod10: code += Mod11(code); code += Mod10(code); break;
			}
			return Symbology.Encode(new MSIWriter(), code);
		}

		/// <summary>
		/// The Luhn digit: from the right, every other digit starting with the last is doubled and
		/// the digits of all the products and of the other digits are added.
		/// </summary>
		private static int Mod10(string code)
		{
			int sum = 0;
			for (int i = 0; i < code.Length; i++)
			{
				int digit = code[code.Length - 1 - i] - '0';
				if (i % 2 == 0)
				{
					digit *= 2;
					if (digit > 9)
					{
						digit -= 9;
					}
				}
				sum += digit;
			}
			return (10 - sum % 10) % 10;
		}

		/// <summary>
		/// The modulo 11 digit with the weights 2 to 7 repeated from the right. A result of 10
		/// is written as the two digits 10.
		/// </summary>
		private static int Mod11(string code)
		{
			int sum = 0;
			for (int i = 0; i < code.Length; i++)
			{
				sum += (code[code.Length - 1 - i] - '0') * (i % 6 + 2);
			}
			return (11 - sum % 11) % 11;
		}

		#endregion
	}
}
