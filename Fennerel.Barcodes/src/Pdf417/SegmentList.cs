using System;
using System.Collections;

namespace Fennerel.Barcodes.Pdf417
{
	/// <summary>
	/// SegmentList class for use by the Segment class.
	/// </summary>
	
	class SegmentList
	{
		private Pdf417Encoder enclosingInstance;

        private void InitBlock(Pdf417Encoder enclosingInstance)
        {
            this.enclosingInstance = enclosingInstance;

			// The constructor calls InitBlock, so the list is never null once a SegmentList has
			// been built.
			list = new System.Collections.ArrayList();
		}

		public Pdf417Encoder Enclosing_Instance
		{
			get
			{
				return enclosingInstance;
			}
		}


		protected internal System.Collections.ArrayList list;

        /// <summary>
        /// Standard constructor
        /// </summary>
		
        public SegmentList(Pdf417Encoder enclosingInstance)
		{
			InitBlock(enclosingInstance);
		}

        /// <summary>
        /// Add an element to the end of the list.
        /// </summary>
		/// <param name="type">the segment type</param>
		/// <param name="start">beginning of the segment</param>
		/// <param name="end">ending of the segment</param>

		public void  add(char type, int start, int end)
		{
			// Appends in call order; nothing here rejects duplicate or overlapping segments.
			list.Add(new Segment(enclosingInstance, type, start, end));
		}
		
		/// <summary>
        /// Get a singe indexed element from the list or null if the idx is
        /// out of bounds
		/// </summary>
		/// <param name="idx">the index of the element</param>
        /// <returns>the item based on type</returns>
		
		public Segment get_Renamed(int idx)
		{

			// An out-of-range index, such as get_Renamed(size()), yields null rather than
			// throwing, so callers must check the result.
			if (idx < 0 || idx >= list.Count)
				return null;
			return (Segment) list[idx];
		}

        /// <summary>
        /// Remove a single element from the list or do nothing if the idx
        /// is out of bounds.
        /// </summary>
        /// <param name="idx">the index of the element to remove</param>
		
		public void remove(int idx)
		{

			// An out-of-range index leaves the list unchanged and raises nothing.
			if (idx < 0 || idx >= list.Count)
				return ;
			list.RemoveAt(idx);
		}
		
        /// <summary>
        /// Return the size of the list
        /// </summary>
        /// <returns>the size</returns>
        public int size()
		{
			return list.Count;
		}
	}
}
