using System.Reflection;

namespace Fennerel.Barcodes.DataMatrix
{
	/// <summary>
	/// The size of a DataMatrix, rows x columns of modules, or the smallest square, rectangle or
	/// either that holds the data. Stored as an int in label files (DataMatrixDataLayer.SymbolSize),
	/// so the values stay fixed: libdmtx's numbering.
	/// </summary>
	[Obfuscation(Exclude = true)]
	public enum DmtxSymbolSize
	{
		SizeRectAuto = -3,
		SizeSquareAuto = -2,
		SizeShapeAuto = -1,
		Size10x10 = 0,
		Size12x12,
		Size14x14,
		Size16x16,
		Size18x18,
		Size20x20,
		Size22x22,
		Size24x24,
		Size26x26,
		Size32x32,
		Size36x36,
		Size40x40,
		Size44x44,
		Size48x48,
		Size52x52,
		Size64x64,
		Size72x72,
		Size80x80,
		Size88x88,
		Size96x96,
		Size104x104,
		Size120x120,
		Size132x132,
		Size144x144,
		Size8x18,
		Size8x32,
		Size12x26,
		Size12x36,
		Size16x36,
		Size16x48
	}
}
