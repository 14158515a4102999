/*
 * Sorts a ListView by the text of one column and marks the headers with images. SortList first
 * passes image index 2 to every column header. It then installs a ListSorter for the chosen column
 * and direction and sorts. Last, it gives the sorted column image 0 when ascending or 1 when
 * descending. SetHeaderImageList sends Win32 messages to give an ImageList to the native header
 * control that sits inside the ListView.
 */
#define TRACE

using System;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace nsmmon
{
    public partial class ListSorter : IComparer
    {
        /// <summary>
        /// Zero-based index into each item's SubItems, where SubItems[0] is the item's own text.
        /// </summary>
        private int col;
        private bool ascending;

        [DllImport("USER32.DLL")]
        public static extern IntPtr SendMessage(IntPtr hwnd, 
            int msg, IntPtr wParam, IntPtr lParam);

        public ListSorter (bool asc)
        {
            col=0;
            ascending = asc;
        }

        public ListSorter (int column, bool asc)
        {
            col=column;
            ascending = asc;
        }

        public int Compare(Object x, Object y)
        {
            ListViewItem itemX = (ListViewItem) x;
            ListViewItem itemY = (ListViewItem) y;

            // These checks run before the direction is applied, so an item that lacks the column
            // sorts before one that has it in both directions.
            if (itemX.SubItems.Count <= col)
                return itemY.SubItems.Count <= col ? 0 : -1;
            if (itemY.SubItems.Count <= col)
                return 1;


            // Descending order swaps the arguments instead of negating the result, so
            // String.Compare's culture-aware order is simply reversed.
            if (ascending)
                return String.Compare(itemX.SubItems[col].Text,itemY.SubItems[col].Text);
            else
                return String.Compare(itemY.SubItems[col].Text,itemX.SubItems[col].Text);
        }

        public static void SetHeaderImageList(ListView lv, ImageList il)
        {
            int LVM_GETHEADER =  0x1000 + 31 ;
            int HDM_SETIMAGELIST = 0x1200 + 8;

            if (DrawHeaderImages(lv, il))
                return;

            // LVM_GETHEADER returns the window handle of the header control, and the image list
            // must be set on that header rather than on the ListView itself.
            IntPtr header = SendMessage(lv.Handle,LVM_GETHEADER,(IntPtr) 0,(IntPtr) 0);
            // Adds image list to header
            SendMessage(header,HDM_SETIMAGELIST,(IntPtr)0,il.Handle);
        }

        public static void SortList(ListView lv, int columnIdx, bool ascending)
        {
            // remove arrow images from all
            for (int p=0; p<lv.Columns.Count; p++)
                ListSorter.SetHeaderImage(lv.Columns[p], 2);

            // Assigning a new sorter each time lets the column and direction change between calls;
            // Sort then reorders the items with it.
            lv.ListViewItemSorter = new ListSorter(columnIdx, ascending);
            lv.Sort();

            // Add image to the clicked column
            if (ascending)
                ListSorter.SetHeaderImage(lv.Columns[columnIdx], 0);
            else
                ListSorter.SetHeaderImage(lv.Columns[columnIdx], 1);
        }
    }

    /// <summary>
    /// Fields follow the native header-item layout in order and type. C# structs default to
    /// sequential layout, so reordering or retyping a field changes what native code reads.
    /// </summary>
    internal struct HDITEM
    {
        public uint mask;
        public int cxy;
        public IntPtr pszText;
        public IntPtr hbm;
        public int cchTextMax;
        public int fmt;
        public IntPtr lParam;
        public int iImage;
        public int iOrder;
        public uint type;
        public IntPtr pvFilter;
    }
}
