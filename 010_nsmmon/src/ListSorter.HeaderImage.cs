/*
 * Shows a sort image beside a ListView column caption. On most runtimes SetHeaderImage sends
 * header messages to the list's native header control. On Mono, DrawHeaderImages first switches
 * the list to owner drawing and keeps its image list and a column-to-index table in drawnHeaders.
 * After that, SetHeaderImage only records the index and invalidates the list, and DrawColumnHeader
 * paints the background, the image and the caption. A list must pass through DrawHeaderImages
 * before SetHeaderImage can take the drawn path for it.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Runtime.CompilerServices;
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
            // The message ids are offsets from the list view base (0x1000) and the header base
            // (0x1200); LVM_GETHEADER returns the header control's handle.
            int LVM_GETHEADER = 0x1000 + 31;
            int HDM_SETITEM = 0x1200 + 12;
            int HDI_IMAGE = 0x0020, HDI_FORMAT = 0x0004;
            int HDF_STRING = 0x4000, HDF_IMAGE = 0x0800, HDF_BITMAP_ON_RIGHT = 0x1000;

            // A column that is not yet in a list has no header to update, so nothing happens.
            if (column.ListView == null)
                return;
            HeaderImages drawn;
            // A list registered by DrawHeaderImages paints its own header, so the index is stored
            // and a repaint is requested instead of sending messages.
            if (drawnHeaders.TryGetValue(column.ListView, out drawn))
            {
                drawn.Index[column] = imageIndex;
                column.ListView.Invalidate();
                return;
            }
            IntPtr header = SendMessage(column.ListView.Handle, LVM_GETHEADER, (IntPtr)0, (IntPtr)0);
            HDITEM item = new HDITEM();
            // The mask makes the header read only fmt and iImage and leave the item's other fields
            // as they are.
            item.mask = (uint)(HDI_IMAGE | HDI_FORMAT);
            // Adding the column's TextAlign keeps its alignment, since Left, Right and Center (0,
            // 1, 2) equal HDF_LEFT, HDF_RIGHT and HDF_CENTER.
            item.fmt = HDF_STRING | HDF_IMAGE | HDF_BITMAP_ON_RIGHT | (int)column.TextAlign;
            item.iImage = imageIndex;
            // The item is copied to unmanaged memory for the message and freed once SendMessage
            // returns.
            IntPtr p = Marshal.AllocHGlobal(Marshal.SizeOf(item));
            Marshal.StructureToPtr(item, p, false);
            SendMessage(header, HDM_SETITEM, (IntPtr)column.Index, p);
            Marshal.FreeHGlobal(p);
        }

        private class HeaderImages { public ImageList List; public Hashtable Index = new Hashtable(); }
        /// <summary>
        /// A list is a weak key here, so an entry lives only as long as its ListView does.
        /// </summary>
        private static ConditionalWeakTable<ListView, HeaderImages> drawnHeaders = new ConditionalWeakTable<ListView, HeaderImages>();

        /// <summary>
        /// Mono's list view has no native header that takes the header messages: there the list
        /// draws its header itself, with the images SetHeaderImageList and SetHeaderImage give.
        /// </summary>
        private static bool DrawHeaderImages(ListView lv, ImageList il)
        {
            // On any other runtime the list is left untouched and false is returned.
            if (Type.GetType("Mono.Runtime") == null)
                return false;
            HeaderImages drawn;
            if (!drawnHeaders.TryGetValue(lv, out drawn))
            {
                // The handlers are hooked once per list; later calls only replace the image list.
                // Items and subitems still draw by default.
                drawnHeaders.Add(lv, drawn = new HeaderImages());
                lv.OwnerDraw = true;
                lv.DrawItem += delegate(object s, DrawListViewItemEventArgs e) { e.DrawDefault = true; };
                lv.DrawSubItem += delegate(object s, DrawListViewSubItemEventArgs e) { e.DrawDefault = true; };
                lv.DrawColumnHeader += DrawColumnHeader;
            }
            drawn.List = il;
            return true;
        }

        private static void DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            HeaderImages drawn;
            // Only lists registered by DrawHeaderImages have this handler, so the lookup finds an
            // entry.
            drawnHeaders.TryGetValue((ListView)sender, out drawn);
            e.DrawBackground();
            Rectangle r = e.Bounds;
            object image = drawn.Index[e.Header];
            // A column with no index stored, or with an index outside the list, gets only its
            // caption at full width.
            if (image != null && (int)image >= 0 && (int)image < drawn.List.Images.Count)
            {
                // Right of the caption, as HDF_BITMAP_ON_RIGHT; Mono reads image lists back from
                // resources with black where they are clear.
                Size size = drawn.List.ImageSize;
                // This reserves the image width plus a 2 px margin at the right. For example, with
                // a 100 px header and 16 px images, the caption keeps 82 px, the image spans
                // 82–98, and 2 px are left free.
                r.Width -= size.Width + 2;
                System.Drawing.Imaging.ImageAttributes clear = new System.Drawing.Imaging.ImageAttributes();
                // Pure black is drawn as transparent.
                clear.SetColorKey(Color.Black, Color.Black);
                e.Graphics.DrawImage(drawn.List.Images[(int)image], new Rectangle(r.Right, r.Y + (r.Height - size.Height) / 2, size.Width, size.Height),
                    0, 0, size.Width, size.Height, GraphicsUnit.Pixel, clear);
            }
            // The caption fills what is left of the header and ends with an ellipsis when it does
            // not fit.
            TextRenderer.DrawText(e.Graphics, e.Header.Text, e.Font, r, e.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }
}
