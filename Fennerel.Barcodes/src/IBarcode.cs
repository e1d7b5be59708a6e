namespace Fennerel.Barcodes
{
	/// <summary>
	/// What BarcodeElement reads and writes on the encoder of its symbology. Barcode implements it
	/// and each symbology derives from Barcode.
	/// </summary>
	internal interface IBarcode
	{
		string RawCode { get; set; }

		float UnitWidth { get; }

		float Height { get; set; }

		float Width { get; }

		float LeftBlank { get; }

		float RightBlank { get; }

		string CharacterTemplate { get; set; }

		string CountryAssigningManufacturerCode { get; }

		/// <summary>
		/// Returns the modules of RawCode, one character each: '1' for a bar, '0' for a space.
		/// </summary>
		string Encode();

		/// <summary>
		/// On success returns true with the code to store in @new (check digits added or
		/// corrected); on failure returns false with the reason in @new.
		/// </summary>
		bool CheckRawCode(string old, out string @new);
	}
}
