using System.Reflection;

namespace Fennerel.Barcodes.QRCode
{
	/// <summary>
	/// The error correction level of a QR code: about 7 %, 15 %, 25 % or 30 % of the symbol can be
	/// restored.
	/// </summary>
	[Obfuscation(Exclude = true)]
	public enum QRCodeErrorCorrect
	{
		L = 0,
		M = 1,
		Q = 2,
		H = 3
	}
}
