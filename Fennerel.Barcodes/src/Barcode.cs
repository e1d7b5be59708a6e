using System;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Security.Permissions;
namespace Fennerel.Barcodes
{
	/// <summary>
	/// Base class for all barcode types.  To create a custom barcode type, inherit from this class and override Encode and CheckRawCode per the specification.
	/// </summary>
	internal class Barcode : IBarcode
	{
		#region Instance variables
		private float _Width;				//This is the entire width of the barcode image.  To set sepcific widths for barcode elements, look at the UnitWidth property.
		private string _CharacterTemplate;		//defines what characters belong to this barcode
		#endregion

		/// <summary>
		/// This method is called to check that the barcode data consists of numbers only.  Returns false if a piece of the data cannot be parsed as a number.
		/// </summary>
		/// <param name="Data"></param>
		/// <returns></returns>
		internal static bool CheckNumericOnly(string Data)
		{
			// Each piece has at most 18 digits, so it always fits in an Int64. A 19-digit piece
			// could go past Int64.MaxValue and fail to parse even though it is all digits.
			const int nBatchSize = 18;		//18 is used because 10^18 < Int64.MaxValue(Int64.MaxValue == 9,223,372,036,854,775,807 = 9.2*10^18) < 10^19
			string tmpData = Data;
			long nOutValue = 0;
			// This is the ceiling of Length / 18. For example, 40 characters give 3 pieces (18, 18
			// and 4), and an empty string gives 0 pieces, so the method returns true.
			string[] lstDataMulti = new string[Data.Length / nBatchSize + (Data.Length % nBatchSize == 0 ? 0 : 1)];	//to process a long numeric string for parsing, it has to cut into pieces

			#region cut the input into multiple small pieces
			int i = 0;
			while (i < lstDataMulti.Length)
			{
				// Only the last piece can be shorter than nBatchSize. After that piece i reaches
				// the array length, so tmpData no longer needs trimming.
				if (tmpData.Length >= nBatchSize)
				{
					lstDataMulti[i++] = tmpData.Substring(0, nBatchSize);
					tmpData = tmpData.Substring(nBatchSize);
				}
				else
					lstDataMulti[i++] = tmpData.Substring(0);
			}
			#endregion

			// Each piece is parsed with digits only allowed (no sign, no white space). The result is
			// only used as a pass/fail test; nOutValue is discarded.
			foreach (string strData in lstDataMulti)
				if (!Int64.TryParse(strData, System.Globalization.NumberStyles.None, System.Globalization.CultureInfo.InvariantCulture, out nOutValue))
					return false;
			return true;
		}

		/// <summary>
		/// This is the interface method developers must override if creating their own barcode plug-ins.
		/// </summary>
		/// <returns></returns>
		public virtual string Encode()
		{
			// The base type encodes nothing. Derived barcode types supply the real pattern.
			return "";
		}

		/// <summary>
		/// This is an interface method developers must override if creating their own barcode plug-ins.
		/// </summary>
		/// <param name="old"></param>
		/// <param name="new"></param>
		/// <returns></returns>
		public virtual bool CheckRawCode(string old, out string @new)
		{
			// The default check keeps the input unchanged and accepts any non-empty string.
			@new = old;
			if (string.IsNullOrEmpty(old))
				return false;
			return true;
		}

		#region Accessor Methods
		/// <summary>
		/// This is the raw code to be encoded into a barcode.
		/// </summary>
        public string RawCode
        {
            get
            {
                return _RawCode;
            }
            set
            {
                string strRawCode;
                // If the check fails, the previous RawCode is kept without any error. The input is
                // not stored, so RawCode stays "" until a valid value is assigned.
                if (this.CheckRawCode(value, out strRawCode))     //check to see if the encoding has returned "true"
                    _RawCode = strRawCode;
            }
        }
        private string _RawCode = "";

		/// <summary>
		/// This is the width of each barcode unit. A unit is the smallest unit in a barcode, in the horizontal alingment(the smallest block amog vertical bars or spaces)
		/// </summary>
		public float UnitWidth
		{
			get
			{
				return this._UnitWidth; 
			}
			set
			{
				this._UnitWidth = value;
			}
		}
		private float _UnitWidth = 0.36F;

		/// <summary>
		/// This is the height of the barcode.
		/// </summary>
		public float Height
		{
            get
            {
                return this._Height;
            }
            set
            {
                this._Height = value;
            }
		}
		private float _Height = 12F;

		/// <summary>
		/// This is the width, including the left/right blank areas, of the whole barcode.
		/// </summary>
		public float Width
		{
            get
            {
                return this._Width;
            }
            set
            {
                this._Width = value;
            }
		}

		/// <summary>
		/// This is the blank space left of a barcode.
		/// </summary>
		public float LeftBlank
		{
			get
			{
				return this._LeftBlank; 
			}
			set
			{
				this._LeftBlank = value;
			}
		}
		/// <summary>
		/// The default margin is 0.005 * 100 = 0.5, in the same unit as UnitWidth and Width.
		/// </summary>
		private float _LeftBlank = (0.005f) * 100f;

		/// <summary>
		/// This is the blank space right of a barcode.
		/// </summary>
		public float RightBlank
		{
			get
			{
				return this._RightBlank; 
			}
			set
			{
				this._RightBlank = value;
			}
		}
		/// <summary>
		/// This default matches LeftBlank, so the margins are symmetric unless they are set
		/// separately.
		/// </summary>
		private float _RightBlank = (0.005f) * 100f;

		//This static information determines who allocated the UPC prefix digit.  Default value is "N/A"...  Most users won't ever have a need to change this value.  See these links for more info...
		//ITEM 15 in this pdf: http://www.coreocr.com/downloads/CoreOCR_UPCE_UPCA_IN_DATA_MATRIX.pdf
		//http://en.wikipedia.org/wiki/Universal_Product_Code
		//Manufacturer codes are assigned by GS1 US, and its partner orgaizations around the world. http://www.gs1.org/barcodes/support/
		//GS1 Country/Regional Code Andy charts: http://www.gs1us.org/resources/standards/gs1-country-code-charts
		//GS1 Country/Regional Code User Guide: http://www.gs1us.org/DesktopModules/Bring2mind/DMX/Download.aspx?EntryId=1022&PortalId=0&TabId=134
        public string CountryAssigningManufacturerCode
        {
            get
            {
                return _CountryAssigningManufacturerCode; 
            }
            set
            {
                _CountryAssigningManufacturerCode = value;
            }
        }
		/// <summary>
		/// "N/A" stays here until a caller assigns a value. Nothing in this class derives it from
		/// RawCode.
		/// </summary>
		private string _CountryAssigningManufacturerCode = "N/A";

		/// <summary>
		/// This defines what are the valid characters to an input
		/// </summary>
        public string CharacterTemplate
        {
            get
            {
                return _CharacterTemplate;
            }
            set
            {
                _CharacterTemplate = value;
            }
        }
		#endregion
	}
}
