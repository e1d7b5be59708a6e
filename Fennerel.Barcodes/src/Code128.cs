#region Using Directives

using System.Collections.Generic;
using Fennerel.Barcodes.Properties;
using ZXing;
using ZXing.OneD;

#endregion

namespace Fennerel.Barcodes
{
	/// <summary>
	/// A class that encodes to Code 128, in the code set ZXing picks or in one set given: A
	/// (upper case and control characters), B (printable ASCII) or C (pairs of digits).
	/// </summary>
	internal class Code128 : Barcode
	{
		/// <summary>
		/// The code set a Code128 writes in; Dynamic lets the encoder switch sets as the text needs.
		/// </summary>
		public enum Code128Type
		{
			Dynamic,
			A,
			B,
			C
		}

		private Code128Type _Type;

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the Code128 class that picks its code sets itself.
		/// </summary>
		public Code128()
		{
		}

		/// <summary>
		/// Initializes a new instance of the Code128 class that writes in one code set.
		/// </summary>
		public Code128(Code128Type type)
		{
			this._Type = type;
		}

		#endregion

		#region Barcode Members

		public override bool CheckRawCode(string old, out string @new)
		{
			@new = old;
			if (string.IsNullOrEmpty(old) || this.Encode(old).Length == 0)
			{
				@new = Resources.Code128_Exception;
				return false;
			}
			return true;
		}

		public override string Encode()
		{
			return this.Encode(this.RawCode);
		}

		private string Encode(string code)
		{
			if (this._Type == Code128Type.Dynamic)
			{
				return Symbology.Encode(new Code128Writer(), code);
			}
			Dictionary<EncodeHintType, object> hints = new Dictionary<EncodeHintType, object>();
			hints[EncodeHintType.FORCE_CODE_SET] = this._Type.ToString();
			return Symbology.Encode(new Code128Writer(), code, hints);
		}

		#endregion
	}
}
