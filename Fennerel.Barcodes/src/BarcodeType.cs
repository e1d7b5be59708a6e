using System.ComponentModel;
using System.Reflection;

namespace Fennerel.Barcodes
{
	/// <summary>
	/// The symbology of a BarcodeElement. UnSpecified (0) is what a new element has before a
	/// symbology is chosen. Names that stand for the same symbology as another member carry its
	/// value; names that sit in one switch beside each other (UCC12 and UPCA, ...) keep values of
	/// their own and BarcodeElement maps them to one encoder.
	/// </summary>
	[Obfuscation(Exclude = true)]
	[TypeConverter(typeof(BarcodeTypeConverter))]
	public enum BarcodeType
	{
		UnSpecified = 0,
		UPCA,
		UCC12,
		EAN13,
		UCC13,
		Interleaved2of5,
		Standard2of5,
		Industrial2of5,
		Code39,
		LOGMARS,
		Code39Extended,
		Codabar,
		PostNet,
		Bookland,
		ISBN,
		JAN13,
		UPCSupplemental2Digit,
		MSIMod10,
		MSI2Mod10,
		MSIMod11,
		MSIMod11Mod10,
		ModifiedPlessey,
		UPCSupplemental5Digit,
		UPCE,
		EAN8,
		Code11,
		USD8,
		Code128,
		Code128A,
		Code128B,
		Code128C,
		ITF14,
		Code93,
		/// <summary>
		/// Another name for UPCSupplemental2Digit.
		/// </summary>
		UPCSupplement2 = UPCSupplemental2Digit,
		/// <summary>
		/// Another name for UPCSupplemental5Digit.
		/// </summary>
		UPCSupplement5 = UPCSupplemental5Digit,
		/// <summary>
		/// Another name for MSIMod10, the MSI code with one modulo-10 check digit.
		/// </summary>
		MSI = MSIMod10
	}
}
