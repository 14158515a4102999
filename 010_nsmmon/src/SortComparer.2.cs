using System;
using System.Collections;

namespace nsmmon
{
	
	/// <summary>
	/// The sort comparer.
	/// </summary>
	public class SortComparer : IComparer
	{
		private int _sortColumn = 0;
		private bool _sortAscending = true;
		
		/// <summary>
		/// a construct function with argument
		/// </summary>
		public SortComparer(int sortColumn, bool sortAscending)
		{
			_sortColumn = sortColumn;
			_sortAscending = sortAscending;
		}
		
		/// <summary>
		/// override Compare
		/// </summary>
		int IComparer.Compare(object x, object y)
		{
			int iret = 0;
			ItemData itemX = (ItemData)x;
			ItemData itemY = (ItemData)y;
			
			// Any column other than 0, 1 or 2 leaves iret at 0, so all items compare equal.
			switch (_sortColumn)
			{
				case 0 :
					iret = String.Compare(itemX.Date, itemY.Date);
					break;
				case 1 :
					iret = String.Compare(itemX.Type, itemY.Type);
					break;
				case 2 :
					iret = String.Compare(itemX.Description, itemY.Description);
					break;
			}
			
			//if not ascending, reverse the sort order.
			if (!_sortAscending && iret != 0)
			{
				// The result is collapsed to -1 or 1; equal items stay 0, so descending keeps ties
				// as they are.
				iret = (iret > 0 ? -1 : 1);
			}
			
			return iret;
		}
	}
}
