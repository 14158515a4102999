using System;
using System.Collections;
using System.Windows.Forms;

namespace SNMPWalkUI
{
    /// <summary>
    /// This class is an implementation of the 'IComparer' interface.
    /// </summary>
    public class ListViewColumnSorter : IComparer 
    {
        /// <summary>
		/// Specifies the column to be sorted
		/// </summary>
		private int _columnToSort;
		/// <summary>
		/// Specifies the order in which to sort (i.e. 'Ascending').
		/// </summary>
		private SortOrder _orderOfSort;
		/// <summary>
		/// Case insensitive comparer object
		/// </summary>
		private CaseInsensitiveComparer _objectCompare;		
		
		/// <summary>
		/// Class constructor.  Initializes various elements
		/// </summary>
		public ListViewColumnSorter()
		{
			// Initialize the column to '0'
			_columnToSort = 0;

			// Initialize the sort order to 'none'
			_orderOfSort = SortOrder.None;
			
			// Initialize the CaseInsensitiveComparer object
			_objectCompare = new CaseInsensitiveComparer();
		}
		
		/// <summary>
		/// This method is inherited from the IComparer interface.  It compares the two objects passed using a case insensitive comparison.
		/// </summary>
		/// <param name="x">First object to be compared</param>
		/// <param name="y">Second object to be compared</param>
		/// <returns>The result of the comparison. "0" if equal, negative if 'x' is less than 'y' and positive if 'x' is greater than 'y'</returns>
		public int Compare(Object x, Object y) 
		{
            int compareResult = 0;
			SnmpWalkResult listviewX, listviewY;
			
			// Cast the objects to be compared to SnmpWalkResult objects
            listviewX=  (SnmpWalkResult) x;
            // Both items must be SnmpWalkResult, or the cast throws InvalidCastException.
            listviewY = (SnmpWalkResult) y;

            // Only columns 0 (Name) and 1 (Value) are compared. Any other column leaves
            // compareResult at 0, so every pair ties.
            switch (_columnToSort)
            {
                case 0:
                    // Strings compare case-insensitively and as text, so "ABC" equals "abc" and
                    // "10" sorts before "9".
                    compareResult = _objectCompare.Compare(listviewX.Name, listviewY.Name);
                    break;

                case 1:
                    compareResult = _objectCompare.Compare(listviewX.Value, listviewY.Value);
                    break;
            }

							
			// Calculate correct return value based on object comparison
			if (_orderOfSort == SortOrder.Ascending)
			{
				// Ascending sort is selected, return typical result of compare operation
                return compareResult;
			}
			else if (_orderOfSort == SortOrder.Descending)
			{
				// Descending sort is selected, return negative result of compare operation
                return (-compareResult);
            }
			else
			{
				// Return '0' to indicate they are equal
				return 0;
			}
		}
		
        /// <summary>
		/// Gets the column to sort.
		/// </summary>
		public int SortColumn
		{
			// Any int is accepted here, with no check against the number of columns.
			set
			{
				_columnToSort = value;
			}
			get
			{
				return _columnToSort;
			}
		}

		/// <summary>
		/// Gets the order of sorting (i.e. 'Ascending').
		/// </summary>
		public SortOrder Order
		{
			// Descending negates the result. None makes Compare return 0 for every pair, which
			// leaves the order undecided.
			set
			{
				_orderOfSort = value;
			}
			get
			{
				return _orderOfSort;
			}

		}
    }
}
