#region Using Directives

using Fennerel.Barcodes.Properties;
using ZXing.OneD;

#endregion

namespace Fennerel.Barcodes
{
	/// <summary>
	/// A class that encodes to Code 39 (also LOGMARS) with its '*' start and stop characters.
	/// Extended (full ASCII) Code 39 writes the other ASCII characters as pairs of Code 39
	/// characters.
	/// </summary>
	internal class Code39 : Barcode
	{
		/// <summary>
		/// The 43 characters Code 39 itself holds.
		/// </summary>
		private const string Characters = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ-. $/+%";

		private bool _Extended;

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the Code39 class.
		/// </summary>
		public Code39()
		{
		}

		/// <summary>
		/// Initializes a new instance of the Code39 class; extended allows all of ASCII.
		/// </summary>
		public Code39(bool extended)
		{
			this._Extended = extended;
		}

		#endregion

		#region Barcode Members

		public override bool CheckRawCode(string old, out string @new)
		{
			@new = old;
			if (string.IsNullOrEmpty(old))
			{
				@new = Resources.Code39_InvalidCode;
				return false;
			}
			foreach (char c in old)
			{
				if (c > 127)
				{
					@new = Resources.Code39_InvalidCode;
					return false;
				}
				if (!this._Extended && Characters.IndexOf(c) < 0)
				{
					@new = Resources.Code39_TryUsingExtended;
					return false;
				}
			}
			// ZXing refuses what is too long once written in extended pairs.
			if (Symbology.Encode(new Code39Writer(), old).Length == 0)
			{
				@new = Resources.Code39_InvalidCode;
				return false;
			}
			return true;
		}

		/// <summary>
		/// ZXing writes characters outside the 43 as extended pairs by itself.
		/// </summary>
		public override string Encode()
		{
			return Symbology.Encode(new Code39Writer(), this.RawCode);
		}

		#endregion
	}
}
