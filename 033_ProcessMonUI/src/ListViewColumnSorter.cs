using System;
using System.Collections;
using System.Windows.Forms;
namespace ProcessMonUI {
	/// <summary>
	/// Compares two ListViewItems by the sub-item text of SortColumn, parsing it by column: whole
	/// numbers, percentages, megabyte sizes, otherwise case-insensitive text.
	/// </summary>
	public class ListViewColumnSorter : IComparer{
		private int ColumnToSort;
		private SortOrder OrderOfSort;
		private CaseInsensitiveComparer ObjectCompare;
		public ListViewColumnSorter() {		// Initialize the column to '0'
			ColumnToSort = 0;			// Initialize the sort order to 'none'
			OrderOfSort = SortOrder.None;
			ObjectCompare = new CaseInsensitiveComparer();			 // Initialize the CaseInsensitiveComparer object
		}
		public int Compare(Object x, Object y) {
			int obj;
			ListViewItem item1 = (ListViewItem) x;
			ListViewItem item2 = (ListViewItem) y;
			// Compare the two items
			switch( ColumnToSort ) {
				case 1:
				case 9:
				case 10:
					// ID column
					// ElapsedTotal
					// ElapsedSystem
					// ElapsedUser
					obj = Convert.ToInt32(item1.SubItems[ColumnToSort].Text).CompareTo((Int32) Convert.ToInt32(item2.SubItems[ColumnToSort].Text));
					break;
				case 2:
					// If either item is "-", both are compared as text, so a
					// "-" row compares with numbers as strings.
					if( item1.SubItems[ColumnToSort].Text.Equals( "-" ) || item2.SubItems[ColumnToSort].Text.Equals( "-" ) ) {
						obj = ObjectCompare.Compare(item1.SubItems[ColumnToSort].Text, item2.SubItems[ColumnToSort].Text); 
					} else {
						// TrimEnd strips any trailing spaces and '%' characters, so "12.5 %"
						// parses as 12.5.
						string chartsXX = " %";
						obj = Convert.ToDouble(item1.SubItems[ColumnToSort].Text.TrimEnd(chartsXX.ToCharArray())).CompareTo(Convert.ToDouble(item2.SubItems[ColumnToSort].Text.TrimEnd(chartsXX.ToCharArray())));
					}
					break;
				case 3:
				case 5:
				case 7:
					// VirtualSize 
					// PrivateSize
					// MemorySize
					string chartsMb = " Mb";
					obj = Convert.ToDouble(item1.SubItems[ColumnToSort].Text.TrimEnd(chartsMb.ToCharArray())).CompareTo(Convert.ToDouble(item2.SubItems[ColumnToSort].Text.TrimEnd(chartsMb.ToCharArray())));
					break;
				case 4:
				case 6:
				case 8:
					// CPU 
					// ShareCPU
					// IdleCPU
					string charsPcnt = " %";
					obj = Convert.ToDouble(item1.SubItems[ColumnToSort].Text.TrimEnd(charsPcnt.ToCharArray())).CompareTo(Convert.ToDouble(item2.SubItems[ColumnToSort].Text.TrimEnd(charsPcnt.ToCharArray())));
					break;
				default:
					// Text sort
					obj = ObjectCompare.Compare(item1.SubItems[ColumnToSort].Text, item2.SubItems[ColumnToSort].Text); 
					break;
			}

			// Calculate correct return value based on object comparison
			if (OrderOfSort == SortOrder.Ascending) {
				// Ascending sort is selected, return normal result of compare operation
				return obj;
			} else if(OrderOfSort == SortOrder.Descending) {
				// Descending sort is selected, return negative result of compare operation
				return (-obj);
			} else {
				// Return '0' to indicate they are equal
				return 0;
			}
		}
		public int SortColumn {
			set { ColumnToSort = value; }
			get { return ColumnToSort; }
		}
		
		public SortOrder Order {
			set { OrderOfSort = value; }
			get { return OrderOfSort; }
		}
	}
}
