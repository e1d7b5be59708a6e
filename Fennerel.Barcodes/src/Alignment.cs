using System.ComponentModel;
using System.Reflection;

namespace Fennerel.Barcodes
{
	/// <summary>
	/// Horizontal placement of the human-readable text under or over the bars. Stored as an int in
	/// label files (BarcodeDataLayer.CodeAlignment, default 2 = Center), so the values stay fixed.
	/// </summary>
	[Obfuscation(Exclude = true)]
	[TypeConverter(typeof(AlignmentConverter))]
	public enum Alignment
	{
		Left = 0,
		Right = 1,
		Center = 2
	}
}
