using System.Collections;
using System.Windows.Forms;

namespace EnumerateComputersUI
{
	/// <summary>
	/// Compares two ListViewItems by the text of column SortColumn, case-insensitively, in Order
	/// (None keeps the items as they are).
	/// </summary>
	public class ListViewColumnSorter : IComparer
	{
		private CaseInsensitiveComparer m_Comparer = new CaseInsensitiveComparer();

		public int SortColumn = 0;
		public SortOrder Order = SortOrder.None;

		public int Compare(object x, object y)
		{
			if (Order == SortOrder.None)
				return 0;
			ListViewItem item1 = (ListViewItem)x;
			ListViewItem item2 = (ListViewItem)y;
			// A row without the column (the type column is filled only on request) sorts as empty text.
			string text1 = item1.SubItems.Count > SortColumn ? item1.SubItems[SortColumn].Text : "";
			string text2 = item2.SubItems.Count > SortColumn ? item2.SubItems[SortColumn].Text : "";
			int result = m_Comparer.Compare(text1, text2);
			return Order == SortOrder.Ascending ? result : -result;
		}
	}
}
