using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using GarreNo;

namespace GroupsTool
{
    // Override IComparer to be able to sort on any column ascending or descending
    public class ListSorter : IComparer
    {
        int col;
        bool ascending;

        // Sort on first column
        //ascending is true for sorting ascending order
        public ListSorter(bool asc)
        {
            col = 0;
            ascending = asc;
        }

        //column have to be less than the actual columns available
        //column also have to be start from zero
        //ascending is true for sorting ascending order
        public ListSorter(int column, bool asc)
        {
            col = column;
            ascending = asc;
        }

        //x and y is an Object in c# so we have to convert them to ListViewItem
        public int Compare(Object x, Object y)
        {
            try
            {
                // If either item lacks the column, both are treated as equal rather than failing.
                if ((col >= 0) & (col < (((ListViewItem)x).SubItems.Count)) & (col < (((ListViewItem)y).SubItems.Count)))
                    if (ascending)
                        return String.Compare(((ListViewItem)x).SubItems[col].Text, ((ListViewItem)y).SubItems[col].Text);
                    else
                        return String.Compare(((ListViewItem)y).SubItems[col].Text, ((ListViewItem)x).SubItems[col].Text);
                else
                    return 0;
            }
            catch (Exception e)
            {
                // Any failure, such as an argument that is not a ListViewItem, is logged and the
                // pair is ranked as equal.
                LANDETROLog.LogEntry(LANDETROLogType.Exception, "Exception: " + e.Message);
                return 0;
            }
        }
    }
}
