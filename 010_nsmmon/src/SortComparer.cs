/*
 * Orders ItemData records by one of three text fields. Column 0 compares Date, 1 compares Type and
 * 2 compares Description with String.Compare, and any other column makes every pair equal. In
 * descending order a nonzero result is flipped to -1 or 1. ItemDataList is an ArrayList whose Add,
 * Remove and indexer take and return ItemData.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace nsmmon
{
	public class SortComparer : IComparer
	{
		private int _sortColumn = 0;
		private bool _sortAscending = true;
		
		public SortComparer(int sortColumn, bool sortAscending)
		{
			_sortColumn = sortColumn;
			_sortAscending = sortAscending;          
		}

		int IComparer.Compare(Object x, Object y)
		{
			int returnVal= 0;
			ItemData itemDataX = (ItemData)x;
			ItemData itemDataY = (ItemData)y;
			switch (_sortColumn) {
				case 0:
                    returnVal = String.Compare(itemDataX.Date, itemDataY.Date);
					break;
				case 1:
                    returnVal = String.Compare(itemDataX.Type, itemDataY.Type);
					break;
				case 2:
                    returnVal = String.Compare(itemDataX.Description, itemDataY.Description);
					break;
			}
            if (!_sortAscending && (returnVal != 0))
            {
                // For example, a result of 7 becomes -1 and -3 becomes 1, while 0 stays 0 so equal
                // items stay equal.
                returnVal = returnVal > 0 ? -1 : 1;
            }
            return returnVal;
        }
	}


	public class ItemData
	{
		public int ImageIndex = -1;
        public string Date = "";
        public string Type = "";
        public string Description = "";
		public ItemData()
		{
		}
	}

	public class ItemDataList: ArrayList
	{
		public void Add(ItemData item)
		{
			base.Add(item);
		}

		public void Remove(ItemData item)
		{
			base.Remove(item);
		}

		public ItemData this[int index]
		{
			get 
			{
				// The cast throws InvalidCastException if something other than ItemData was stored
				// through the base ArrayList members.
				return (ItemData)(base[index]);
			}
			set
			{
				base[index] = value;
			}
		}
	}
}
