using System.Reflection;

namespace Fennerel.Barcodes.DataMatrix
{
	/// <summary>
	/// The encodation a DataMatrix starts in. Stored as an int in label files
	/// (DataMatrixDataLayer.SymbolType), so the values stay fixed: libdmtx's numbering.
	/// </summary>
	[Obfuscation(Exclude = true)]
	public enum DmtxScheme
	{
		DmtxSchemeAutoFast = -2,
		DmtxSchemeAutoBest = -1,
		DmtxSchemeAscii = 0,
		DmtxSchemeC40 = 1,
		DmtxSchemeText = 2,
		DmtxSchemeX12 = 3,
		DmtxSchemeEdifact = 4,
		DmtxSchemeBase256 = 5
	}
}
