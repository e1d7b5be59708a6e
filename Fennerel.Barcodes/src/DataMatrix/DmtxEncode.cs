using System.Collections.Generic;
using System.Drawing;
using ZXing;
using ZXing.Datamatrix;
using ZXing.Datamatrix.Encoder;

namespace Fennerel.Barcodes.DataMatrix
{
	/// <summary>
	/// Module values of a DataMatrix symbol.
	/// </summary>
	internal static class DmtxConstants
	{
		/// <summary>
		/// The bits of a dark module.
		/// </summary>
		public const int DmtxModuleOn = 0x07;
	}

	/// <summary>
	/// The modules of an encoded symbol, row by row from the bottom row up (row 0 is the solid
	/// finder edge at the bottom), as DataMatrixElement draws them.
	/// </summary>
	internal class DmtxMessage
	{
		public byte[] Array;

		public DmtxMessage(byte[] array)
		{
			this.Array = array;
		}

		/// <summary>
		/// The value of one module (DmtxConstants.DmtxModuleOn when dark, 0 when light) of a symbol
		/// of the given size; row 0 is the bottom row.
		/// </summary>
		public int SymbolModuleStatus(DmtxSymbolSize sizeIdx, int symbolRow, int symbolCol)
		{
			return this.Array[symbolRow * DmtxEncode.SymbolCols(sizeIdx) + symbolCol];
		}
	}

	/// <summary>
	/// The size the encoder chose.
	/// </summary>
	internal class DmtxRegion
	{
		public DmtxSymbolSize SizeIdx;
		public int SymbolRows;
		public int SymbolCols;
	}

	/// <summary>
	/// Encodes bytes into a DataMatrix of the asked scheme and size, handing the work on to ZXing's
	/// DataMatrixWriter.
	/// </summary>
	internal class DmtxEncode
	{
		/// <summary>
		/// Rows and columns of each fixed size, in the order of DmtxSymbolSize from Size10x10.
		/// </summary>
		private static readonly int[,] Sizes = {
			{ 10, 10 }, { 12, 12 }, { 14, 14 }, { 16, 16 }, { 18, 18 }, { 20, 20 }, { 22, 22 }, { 24, 24 },
			{ 26, 26 }, { 32, 32 }, { 36, 36 }, { 40, 40 }, { 44, 44 }, { 48, 48 }, { 52, 52 }, { 64, 64 },
			{ 72, 72 }, { 80, 80 }, { 88, 88 }, { 96, 96 }, { 104, 104 }, { 120, 120 }, { 132, 132 }, { 144, 144 },
			{ 8, 18 }, { 8, 32 }, { 12, 26 }, { 12, 36 }, { 16, 36 }, { 16, 48 } };

		public DmtxScheme Scheme = DmtxScheme.DmtxSchemeAscii;
		public DmtxSymbolSize SizeIdxRequest = DmtxSymbolSize.SizeSquareAuto;
		public DmtxMessage Message;
		public DmtxRegion Region;

		internal static int SymbolRows(DmtxSymbolSize sizeIdx)
		{
			return Sizes[(int)sizeIdx, 0];
		}

		internal static int SymbolCols(DmtxSymbolSize sizeIdx)
		{
			return Sizes[(int)sizeIdx, 1];
		}

		/// <summary>
		/// Encodes the bytes, each as it is (the caller has turned its text into bytes), and sets
		/// Message and Region. Returns false, with both null, when the data does not fit the asked
		/// size. The colours are not used: DataMatrixElement draws the modules itself.
		/// </summary>
		public bool EncodeDataMatrix(Color? foreColor, Color? backColor, byte[] inputString)
		{
			this.Message = null;
			this.Region = null;
			Dictionary<EncodeHintType, object> hints = new Dictionary<EncodeHintType, object>();
			switch (this.SizeIdxRequest)
			{
				case DmtxSymbolSize.SizeSquareAuto: hints[EncodeHintType.DATA_MATRIX_SHAPE] = SymbolShapeHint.FORCE_SQUARE; break;
				case DmtxSymbolSize.SizeRectAuto: hints[EncodeHintType.DATA_MATRIX_SHAPE] = SymbolShapeHint.FORCE_RECTANGLE; break;
				case DmtxSymbolSize.SizeShapeAuto: hints[EncodeHintType.DATA_MATRIX_SHAPE] = SymbolShapeHint.FORCE_NONE; break;
				default:
					Dimension size = new Dimension(SymbolCols(this.SizeIdxRequest), SymbolRows(this.SizeIdxRequest));
					hints[EncodeHintType.DATA_MATRIX_SHAPE] = size.Width == size.Height ? SymbolShapeHint.FORCE_SQUARE : SymbolShapeHint.FORCE_RECTANGLE;
					hints[EncodeHintType.MIN_SIZE] = size;
					hints[EncodeHintType.MAX_SIZE] = size;
					break;
			}
			// The automatic schemes leave the choice to ZXing's look-ahead, which starts in ASCII.
			if (this.Scheme >= DmtxScheme.DmtxSchemeAscii)
			{
				hints[EncodeHintType.DATA_MATRIX_DEFAULT_ENCODATION] = (int)this.Scheme;
			}
			// ZXing takes text; one char per byte (0 to 255) hands it the bytes unchanged.
			char[] text = new char[inputString.Length];
			for (int i = 0; i < inputString.Length; i++)
			{
				text[i] = (char)inputString[i];
			}
			ZXing.Common.BitMatrix matrix;
			try
			{
				matrix = new DataMatrixWriter().encode(new string(text), BarcodeFormat.DATA_MATRIX, 0, 0, hints);
			}
			catch (System.ArgumentException)
			{
				return false;
			}
			DmtxRegion region = new DmtxRegion();
			region.SymbolRows = matrix.Height;
			region.SymbolCols = matrix.Width;
			for (int i = 0; i < Sizes.GetLength(0); i++)
			{
				if (Sizes[i, 0] == region.SymbolRows && Sizes[i, 1] == region.SymbolCols)
				{
					region.SizeIdx = (DmtxSymbolSize)i;
				}
			}
			// ZXing's rows run from the top, DataMatrixElement's from the bottom.
			byte[] modules = new byte[region.SymbolRows * region.SymbolCols];
			for (int row = 0; row < region.SymbolRows; row++)
			{
				for (int col = 0; col < region.SymbolCols; col++)
				{
					if (matrix[col, region.SymbolRows - 1 - row])
					{
						modules[row * region.SymbolCols + col] = DmtxConstants.DmtxModuleOn;
					}
				}
			}
			this.Message = new DmtxMessage(modules);
			this.Region = region;
			return true;
		}
	}
}
