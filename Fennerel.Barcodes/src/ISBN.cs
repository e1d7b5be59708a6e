#region Using Directives

using System;
using Fennerel.Barcodes.Properties;

#endregion

namespace Fennerel.Barcodes
{
	/// <summary>
	/// A class that encodes to ISBN-13.
	/// </summary>
	internal class ISBN : Barcode
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the ISBN class.
		/// </summary>
		public ISBN()
		{
			this.LeftBlank		=	3f;
			this.RightBlank		=	0.5f;
			this.Height			=	23.31f;
			this.CharacterTemplate	=	"ISBN ?-????-????-?";
		}

		#endregion

		#region Barcode Members

		public override bool CheckRawCode(string old, out string @new)
		{
			@new = old;
			if (new EAN13().CheckRawCode(old, out @new))
			{
				string	type = "UNKNOWN";
				// After the EAN13 check passes, 9 or 10 digits keep their first nine, which get
				// the 978 book prefix, so both become 12.
				if (@new.Length == 10 ||
					@new.Length == 9)
				{
					@new = "978" + @new.Substring(0, 9);
					type = "ISBN";
				}
				else
					if (@new.Length == 12 &&
					@new.StartsWith("978"))
				{
					type = "BOOKLAND-NOCHECKDIGIT";
				}
				else
					if (@new.Length == 13 &&
					@new.StartsWith("978"))
				{
					type = "BOOKLAND-CHECKDIGIT";
				}
				// Any other length, or 12 or 13 digits without 978, throws rather than returning
				// false.
				if (type == "UNKNOWN")
				{
					throw new BarcodeException(Resources.EBOOKLANDISBN_InvalidInput);
				}
				return true;
			}
			return false;
		}

		public override string Encode()
		{
			EAN13	ean13 = new EAN13();

			ean13.RawCode	=	this.RawCode;
			// Copies the EAN13 raw code back so this instance holds what gets encoded.
			this.RawCode	=	ean13.RawCode;
			return ean13.Encode();
				
		}

		#endregion
	}
}
