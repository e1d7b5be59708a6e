namespace Fennerel.Barcodes.Pdf417
{
	/// <summary>
	/// Segment class for compact representation of runs of like values in an
	/// array.
	/// </summary>
	
	class Segment
	{
		
		private Pdf417Encoder enclosingInstance;
		public char type;
		
		public int start;
		public int end;

        private void InitBlock(Pdf417Encoder enclosingInstance)
        {
            this.enclosingInstance = enclosingInstance;
        }

		public Pdf417Encoder Enclosing_Instance
		{
			get
			{
				return enclosingInstance;
			}
		}

        /// <summary>
        /// Values are stored as given; nothing here checks that start is not past end or that
        /// either index lies in range.
        /// </summary>
        public Segment(Pdf417Encoder enclosingInstance, char type, int start, int end)
		{
			InitBlock(enclosingInstance);
			
			this.type = type;
			this.start = start;
			this.end = end;
		}
    }
}
