#region Using Directives

using Fennerel.Barcodes.Properties;
using ZXing.OneD;

#endregion

namespace Fennerel.Barcodes
{
	/// <summary>
	/// A class that encodes to UPC-E (51 modules): the number system 0 or 1, six digits and the
	/// check digit of the UPC-A number they stand for.
	/// </summary>
	internal class UPCE : Barcode
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the UPCE class.
		/// </summary>
		public UPCE()
		{
			this.LeftBlank		=	3f;
			this.RightBlank		=	3f;
			this.Height			=	23.31f;
		}

		#endregion

		#region Barcode Members

		/// <summary>
		/// Takes 6 digits (number system 0 is put in front), 7, or 8 with a check digit; or a UPC-A
		/// number of 11 or 12 digits, which is zero-suppressed to UPC-E where its rules allow. The
		/// check digit is always computed again, so a wrong one is corrected.
		/// </summary>
		public override bool CheckRawCode(string old, out string @new)
		{
			if (!Symbology.IsDigits(old))
			{
				@new = Resources.UPCE_NumericOnly;
				return false;
			}
			string code;
			switch (old.Length)
			{
				case 6: code = "0" + old; break;
				case 7:
				case 8: code = old.Substring(0, 7); break;
				case 11:
				case 12:
					code = ToUPCE(old.Substring(0, 11));
					if (code == null)
					{
						@new = Resources.UPCE_UnableConvert;
						return false;
					}
					break;
				default:
					@new = Resources.UPCE_InvalidCodeLength;
					return false;
			}
			if (code[0] != '0' && code[0] != '1')
			{
				@new = Resources.UPCE_NumberSystemInvalid;
				return false;
			}
			@new = code + Symbology.AppendCheckDigit(ToUPCA(code)).Substring(11);
			return true;
		}

		public override string Encode()
		{
			return Symbology.Encode(new UPCEWriter(), this.RawCode);
		}

		/// <summary>
		/// The 11-digit UPC-A number a 7-digit UPC-E code (number system and six digits) stands for;
		/// the last of the six digits tells where the suppressed zeros go.
		/// </summary>
		private static string ToUPCA(string upce)
		{
			string ns = upce.Substring(0, 1), d = upce.Substring(1, 6);
			switch (d[5])
			{
				case '0':
				case '1':
				case '2': return ns + d.Substring(0, 2) + d[5] + "0000" + d.Substring(2, 3);
				case '3': return ns + d.Substring(0, 3) + "00000" + d.Substring(3, 2);
				case '4': return ns + d.Substring(0, 4) + "00000" + d[4];
				default: return ns + d.Substring(0, 5) + "0000" + d[5];
			}
		}

		/// <summary>
		/// The 7-digit UPC-E code of an 11-digit UPC-A number (number system, manufacturer m,
		/// product p), or null when the number has too few zeros to be suppressed.
		/// </summary>
		private static string ToUPCE(string upca)
		{
			string ns = upca.Substring(0, 1), m = upca.Substring(1, 5), p = upca.Substring(6, 5);
			if (m.EndsWith("00") && m[2] <= '2' && p.StartsWith("00"))
				return ns + m.Substring(0, 2) + p.Substring(2, 3) + m[2];
			if (m.EndsWith("00") && p.StartsWith("000"))
				return ns + m.Substring(0, 3) + p.Substring(3, 2) + "3";
			if (m.EndsWith("0") && p.StartsWith("0000"))
				return ns + m.Substring(0, 4) + p[4] + "4";
			if (p.StartsWith("0000") && p[4] >= '5')
				return ns + m + p[4];
			return null;
		}

		#endregion
	}
}
