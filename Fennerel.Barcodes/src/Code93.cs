#region Using Directives

using Fennerel.Barcodes.Properties;
using ZXing.OneD;

#endregion

namespace Fennerel.Barcodes
{
	/// <summary>
	/// A class that encodes to Code 93 with its two check characters (C and K), which ZXing adds.
	/// Characters outside its 47 are written as shift pairs (full ASCII).
	/// </summary>
	internal class Code93 : Barcode
	{
		#region Barcode Members

		public override bool CheckRawCode(string old, out string @new)
		{
			@new = old;
			if (string.IsNullOrEmpty(old) || Symbology.Encode(new Code93Writer(), old).Length == 0)
			{
				@new = Resources.Code93_InvalidCode;
				return false;
			}
			return true;
		}

		public override string Encode()
		{
			return Symbology.Encode(new Code93Writer(), this.RawCode);
		}

		#endregion
	}
}
