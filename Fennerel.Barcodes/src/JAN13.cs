#region Using Directives


#endregion

namespace Fennerel.Barcodes
{
	/// <summary>
	/// A class that encodes to JAN-13 code.
	/// </summary>
	internal class JAN13 : Barcode
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the JAN13 class.
		/// </summary>
		public JAN13()
		{
			this.LeftBlank	=	3f;
			this.RightBlank	=	0.5f;
			this.Height		=	23.31f;
		}

		#endregion

		#region Barcode Members

		public override bool CheckRawCode(string old, out string @new)
		{
			@new = old;
			// Only EAN13's rules apply here; no prefix is required or added.
			if (new EAN13().CheckRawCode(old, out @new))
				return true;
			return false;
		}

		public override string Encode()
		{
			EAN13 ean13 = new EAN13();
			// Unlike ISBN, this instance's raw code is never replaced by the EAN13 value.
			ean13.RawCode	=	this.RawCode;
			return ean13.Encode();
		}

		#endregion
	}
}
