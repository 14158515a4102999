/*
 * Sorts ListView rows by the text of one subitem column and marks column headers with
 * sort-direction images. SortList resets every header to SHOW_IMAGE, installs a new ListSorter as
 * the view's comparer, sorts, then gives the sorted column SHOW_UP or SHOW_DOWN.
 * SetHeaderImageList attaches an image list to the native header control so header images can be
 * drawn.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.InteropServices;
namespace nsmmon
{
	public partial class ListSorter : IComparer
	{
		private const int SHOW_UP = 0;
		private const int SHOW_DOWN = 1;
		private const int SHOW_IMAGE = 2;

		private int col;
		private bool ascending;
		/// <summary>
		/// Sorts by the first column.
		/// </summary>
		public ListSorter( bool asc )
		{
			col = 0;
			ascending = asc;
		}
		public ListSorter(int column, bool asc)
		{
			col = column; 
			ascending = asc;
		}
		/// <summary>
		/// Rows lacking the column sort before rows that have it, and two such rows compare equal;
		/// e.g. col 2 with x holding 2 subitems and y holding 3 gives -1. Descending swaps the
		/// arguments rather than negating, so the missing-column rule is not reversed.
		/// </summary>
		public int Compare(object x, object y)
		{
			ListViewItem lix = (ListViewItem)x;
			ListViewItem liy = (ListViewItem)y;
			if ( lix.SubItems.Count <= col)
				return liy.SubItems.Count <= col ? 0 : -1;
			
			if ( liy.SubItems.Count <= col)
				return 1;
			if ( ascending )
				return string.Compare(lix.SubItems[col].Text, liy.SubItems[col].Text);
			else
				return string.Compare(liy.SubItems[col].Text, lix.SubItems[col].Text);
		}

		[DllImport("USER32.DLL")]
		public static extern IntPtr SendMessage(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam);

		public static void SetHeaderImageList( ListView lv, ImageList il)
		{
			
			int LVM_GETHEADER  = 0x1000 + 31;	// 0x101f  
			int HDM_SETIMAGELIST  = 0x1200 + 8;

			// LVM_GETHEADER returns the header control's own window handle, and HDM_SETIMAGELIST
			// must go to that handle, with the image list handle in lParam.
			IntPtr hWndHeader = SendMessage( lv.Handle, LVM_GETHEADER , (IntPtr)0, (IntPtr)0);
			
			SendMessage(hWndHeader, HDM_SETIMAGELIST, (IntPtr)0, il.Handle );

		}

		public static void SortList( ListView lv, int columnIdx, bool ascending)
		{
			for ( int i=0; i<lv.Columns.Count; i++)
				SetHeaderImage( lv.Columns[i], SHOW_IMAGE);

			lv.ListViewItemSorter = new ListSorter(columnIdx, ascending);			
			lv.Sort();
			if ( ascending )
				SetHeaderImage( lv.Columns [columnIdx], SHOW_UP );
			else
				SetHeaderImage( lv.Columns [columnIdx], SHOW_DOWN );
			
		}
	}
}
