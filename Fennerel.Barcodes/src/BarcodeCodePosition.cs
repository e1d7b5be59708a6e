using System.ComponentModel;
using System.Reflection;

namespace Fennerel.Barcodes
{
	/// <summary>
	/// Where the human-readable text goes. Stored as an int in label files
	/// (BarcodeDataLayer.CodePosition, default 1 = Bottom), so the values stay fixed.
	/// </summary>
	[Obfuscation(Exclude = true)]
	[TypeConverter(typeof(BarcodeCodePositionConverter))]
	public enum BarcodeCodePosition
	{
		Top = 0,
		Bottom = 1,
		/// <summary>
		/// Another name for Top.
		/// </summary>
		Above = Top
	}
}
