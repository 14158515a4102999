using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace nsmmon
{
    public partial class ListSorter
    {
        /// <summary>
        /// Shows image imageIndex of the header image list (see SetHeaderImageList) beside the
        /// column's caption, through the native header control of the column's ListView.
        /// </summary>
        public static void SetHeaderImage(ColumnHeader column, int imageIndex)
        {
            int LVM_GETHEADER = 0x1000 + 31;
            int HDM_SETITEM = 0x1200 + 12;
            int HDI_IMAGE = 0x0020, HDI_FORMAT = 0x0004;
            int HDF_STRING = 0x4000, HDF_IMAGE = 0x0800, HDF_BITMAP_ON_RIGHT = 0x1000;

            if (column.ListView == null)
                return;
            IntPtr header = SendMessage(column.ListView.Handle, LVM_GETHEADER, (IntPtr)0, (IntPtr)0);
            HDITEM item = new HDITEM();
            item.mask = (uint)(HDI_IMAGE | HDI_FORMAT);
            item.fmt = HDF_STRING | HDF_IMAGE | HDF_BITMAP_ON_RIGHT | (int)column.TextAlign;
            item.iImage = imageIndex;
            IntPtr p = Marshal.AllocHGlobal(Marshal.SizeOf(item));
            Marshal.StructureToPtr(item, p, false);
            SendMessage(header, HDM_SETITEM, (IntPtr)column.Index, p);
            Marshal.FreeHGlobal(p);
        }
    }
}
