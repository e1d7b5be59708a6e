using System;

namespace Fennerel.Barcodes
{
	/// <summary>
	/// Thrown when a symbology cannot be chosen or a code cannot be encoded.
	/// </summary>
	public class BarcodeException : Exception
	{
		public BarcodeException(string message)
			: base(message)
		{
		}
	}
}
