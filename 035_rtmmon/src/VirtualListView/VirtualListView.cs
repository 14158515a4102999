/*
 * A ListView subclass that keeps no rows of its own: ItemCount sets the virtual size, and each row
 * is built on demand from query events that the owner handles. In managed virtual mode,
 * OnRetrieveVirtualItem assembles the text, image and colors. WndProc also answers reflected
 * native notifications for display info, drag start and custom draw through the same events. The
 * header is owner-drawn so that a per-column image set by SetHeaderImage appears beside the
 * caption, while rows keep default drawing. The stored count is reapplied whenever a window handle
 * is created.
 */
namespace rtmmon.VirtualListView
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Runtime.InteropServices;

    public partial class VirtualListView : System.Windows.Forms.ListView
    {
        /// <summary>
        /// Requested row count. It survives handle recreation and is pushed to VirtualListSize by
        /// SetVirtualItemCount.
        /// </summary>
        private int itemCount = 0;
		
        /// <summary>
        /// Backing delegate for QueryItemText. As with the other events here, add and remove are
        /// Synchronized, so they lock on this instance while the delegate is combined.
        /// </summary>
        private QueryItemTextHandler queryItemText;
        [CategoryAttribute("Data")]
        public event QueryItemTextHandler QueryItemText
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                queryItemText += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                queryItemText -= value;
            }
        }

        /// <summary>
        /// OnRetrieveVirtualItem always passes subitem 0, so only the first column's image is
        /// requested there; the native display-info path passes the real subitem.
        /// </summary>
        private QueryItemImageHandler queryItemImage;
        [CategoryAttribute("Data")]
        public event QueryItemImageHandler QueryItemImage
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                queryItemImage += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                queryItemImage -= value;
            }
        }

        /// <summary>
        /// Requested only by the native display-info path, for a row's indent.
        /// </summary>
        private QueryItemIndentHandler queryItemIndent;
        [CategoryAttribute("Data")]
        public event QueryItemIndentHandler QueryItemIndent
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                queryItemIndent += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                queryItemIndent -= value;
            }
        }

        /// <summary>
        /// Lets the owner supply a prebuilt item. OnRetrieveVirtualItem makes an empty one if this
        /// yields null, while GetItem throws.
        /// </summary>
        private QueryItemHandler queryItem;
        [CategoryAttribute("Data")]
        public event QueryItemHandler QueryItem
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                queryItem += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                queryItem -= value;
            }
        }

        /// <summary>
        /// Requested both by managed row building and by the native custom-draw path, so one
        /// handler colors rows either way.
        /// </summary>
        private QueryItemColorHandler queryItemColor;
        [CategoryAttribute("Data")]
        public event QueryItemColorHandler QueryItemColor
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                queryItemColor += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                queryItemColor -= value;
            }
        }

        public VirtualListView() : base()
        {
            View = System.Windows.Forms.View.Details;
            Sorting = SortOrder.None;
            // Rows come through RetrieveVirtualItem (Mono never sends the owner-data messages);
            // the header is drawn here to show the header images.
            VirtualMode = true;
            OwnerDraw = true;
        }

        /// <summary>
        /// Setting the count updates VirtualListSize at once, and the list then asks for rows 0
        /// through count minus one.
        /// </summary>
        [CategoryAttribute("Behavior")]
        public int ItemCount 
        {
            get => itemCount;
            set 
            {
                itemCount = value;
                SetVirtualItemCount();
            }
        }

        public new System.Windows.Forms.View View
        {
            get => base.View;
            // Details, List and Tile pass, while the two icon views throw ArgumentException. The
            // constructor's own assignment also goes through this check.
            set 
            {
                if (value == System.Windows.Forms.View.LargeIcon || value == System.Windows.Forms.View.SmallIcon)
                    throw new ArgumentException("Icon views are invalid for virtual ListViews", "View");
                base.View = value;
            }
        }

        protected override System.Windows.Forms.CreateParams CreateParams
        {
            get
            {
                System.Windows.Forms.CreateParams cp = base.CreateParams;
                // Adds the native owner-data style, under which the native control stores no items
                // and asks for their contents.
                cp.Style |= (int)ListViewStyles.LVS_OWNERDATA;
                cp.ExStyle |= 0x00010000;
                return cp;
            }
        }

        public void ClearHeaderImages(int imageIndex)
        {
            for (int i = 0; i < Columns.Count; i++)
                SetHeaderImage(Columns[i], (int)HeaderItemImageState.INVALID);
        }

        /// <summary>
        /// Images for the header, set only through HeaderImageList; headerImages maps each
        /// ColumnHeader to its index in this list.
        /// </summary>
        private ImageList headerImageList;
        private System.Collections.Hashtable headerImages = new System.Collections.Hashtable();

        public void SetHeaderImage(ColumnHeader column, int imageIndex)
        {
            // Replaces any earlier index for the column, and Invalidate forces a repaint so
            // OnDrawColumnHeader picks up the new image.
            headerImages[column] = imageIndex;
            Invalidate();
        }

        public void EditLabel(int index)
        {
            // In virtual mode, Items[index] is produced through RetrieveVirtualItem, so the index
            // must be below ItemCount.
            Items[index].BeginEdit();
        }

        /// <summary>
        /// Index of the row at the point, or -1.
        /// </summary>
        public new int HitTest(int x, int y)
        {
            ListViewItem item = GetItemAt(x, y);
            return item == null ? -1 : item.Index;
        }

        public new ImageList HeaderImageList
        {
            set 
            {
                headerImageList = value;
            }
        }

        public void EnsureVisible(int index) 
        {
            base.EnsureVisible(index);
        }

        public void SelectItem(int index, bool selected)
        {		
            try
            {
                // Goes through the virtual item built by OnRetrieveVirtualItem, so the index must
                // be below ItemCount.
                Items[index].Selected = selected;
            }
            catch (Exception ex)
            {
                // The failure is written to trace output before the exception reaches the caller.
                System.Diagnostics.Trace.WriteLine("VirtualListView.SetItemState error=" + ex.Message);
                throw ex;
            }
        }

        private void SetVirtualItemCount()
        {
            // VirtualListSize is the count the ListView reports and requests rows for.
            VirtualListSize = itemCount;
        }

        /// <summary>
        /// Builds the row from the QueryItem, QueryItemText, QueryItemImage and QueryItemColor
        /// handlers.
        /// </summary>
        protected override void OnRetrieveVirtualItem(RetrieveVirtualItemEventArgs e)
        {
            ListViewItem item = null;
            if (queryItem != null)
                queryItem(e.ItemIndex, out item);
            if (item == null)
                item = new ListViewItem();
            // At least one pass runs, so column 0 text is requested even when there are no
            // columns. Missing subitems are added and existing ones are overwritten, which covers
            // an item from QueryItem that has fewer or more subitems.
            for (int i = 0; i < Math.Max(1, Columns.Count); i++)
            {
                String text = null;
                if (queryItemText != null)
                    queryItemText(e.ItemIndex, i, out text);
                if (i == 0)
                    item.Text = text;
                else if (i < item.SubItems.Count)
                    item.SubItems[i].Text = text;
                else
                    item.SubItems.Add(text);
            }
            // Without an image handler, every row gets image 0, not -1.
            Int32 imageIndex = 0;
            if (queryItemImage != null)
                queryItemImage(e.ItemIndex, 0, out imageIndex);
            item.ImageIndex = imageIndex;
            // Colors are applied only when a handler is attached; otherwise an item from QueryItem
            // keeps its own colors.
            if (queryItemColor != null)
            {
                System.Drawing.Color tColor, bColor;
                queryItemColor(e.ItemIndex, out tColor, out bColor);
                item.ForeColor = tColor;
                item.BackColor = bColor;
            }
            e.Item = item;
        }

        /// <summary>
        /// Draws the header with the image set by SetHeaderImage; rows are drawn as usual.
        /// </summary>
        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
        {
            // Example: with a 16 by 16 image in a 20 pixel high header, the image is drawn 2
            // pixels in from the left and 2 from the top, and the caption starts 18 pixels in. A
            // missing or out-of-range index draws the caption alone.
            e.DrawBackground();
            Rectangle r = e.Bounds;
            object image = headerImages[e.Header];
            if (headerImageList != null && image != null && (int)image >= 0 && (int)image < headerImageList.Images.Count)
            {
                // Mono reads image lists back from resources with black where they are clear.
                System.Drawing.Imaging.ImageAttributes clear = new System.Drawing.Imaging.ImageAttributes();
                // A color-key range of black to black makes only pure black pixels transparent.
                clear.SetColorKey(Color.Black, Color.Black);
                Size size = headerImageList.ImageSize;
                e.Graphics.DrawImage(headerImageList.Images[(int)image], new Rectangle(r.X + 2, r.Y + (r.Height - size.Height) / 2, size.Width, size.Height),
                    0, 0, size.Width, size.Height, GraphicsUnit.Pixel, clear);
                r.X += headerImageList.ImageSize.Width + 2;
                r.Width -= headerImageList.ImageSize.Width + 2;
            }
            TextRenderer.DrawText(e.Graphics, e.Header.Text, Font, r, ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }

        /// <summary>
        /// A plain click on a selected row deselects the other rows; Mono's list fails doing that
        /// in virtual mode, so it is done here first.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // SelectedIndices is copied into an ArrayList first, because deselecting rows changes
            // that collection while it is being walked.
            ListViewItem item = GetItemAt(e.X, e.Y);
            if (e.Button == MouseButtons.Left && ModifierKeys == Keys.None && item != null && item.Selected)
                foreach (int index in new System.Collections.ArrayList(SelectedIndices))
                    if (index != item.Index)
                        Items[index].Selected = false;
            base.OnMouseDown(e);
        }

        protected override void OnDrawItem(DrawListViewItemEventArgs e)
        {
            // Rows and subitems use system drawing; only the header is painted by this class.
            e.DrawDefault = true;
        }

        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
        {
            e.DrawDefault = true;
        }

        protected void OnDispInfoNotice(ref System.Windows.Forms.Message m, bool useAnsi)
        {
            // A copy of the native LVDISPINFO. Image and indent results are written back with
            // StructureToPtr, while text goes straight into the native buffer at pszText.
            LVDISPINFO inf = (LVDISPINFO) m.GetLParam(typeof (LVDISPINFO));
            
            //-------------------------------------------
            // TEXT QUERY
            //-------------------------------------------
            if ((inf.item.mask & (int) ListViewItemMask.LVIF_TEXT) > 0 && (queryItemText != null)) 
            {
                String text = null;
                queryItemText(inf.item.iItem, inf.item.iSubItem, out text);
                if (text != null) 
                {
                    try 
                    {
                        // Copies at most cchTextMax minus one characters, then a terminator: a
                        // 300-character text in a 260-character buffer writes 259 characters and
                        // the null. Copy failures go only to debug output.
                        int copyLen = Math.Min(inf.item.cchTextMax-1, text.Length);
                        char[] buf = new char[copyLen+1];
                        text.CopyTo(0, buf, 0, copyLen);
                        buf[copyLen] = '\0';
                        Marshal.Copy(buf, 0, inf.item.pszText, buf.Length);
                    }
                    catch (Exception e) 
                    {
                        System.Diagnostics.Debug.WriteLine("Failed to copy text name from client: " + e.ToString(), "VirtualListView.OnDispInfoNotice");
                    }
                }
            }

            //-------------------------------------------
            // IMAGE QUERY
            //-------------------------------------------
            if ((inf.item.mask & (int)ListViewItemMask.LVIF_IMAGE) > 0)
            {
                Int32 imageIndex = 0;
                if (queryItemImage != null) 
                    queryItemImage(inf.item.iItem, inf.item.iSubItem, out imageIndex);
                
                inf.item.iImage = imageIndex;
                // Writes the whole struct back; the indent step below writes it again, carrying
                // both values.
                Marshal.StructureToPtr(inf, m.LParam, false);
            }

            //-------------------------------------------
            // INDENTATION QUERY
            //-------------------------------------------
            if ((inf.item.mask & (int)ListViewItemMask.LVIF_INDENT) > 0)
            {
                Int32 indent = 0;
                if (queryItemIndent != null) 
                    queryItemIndent(inf.item.iItem, out indent);
                
                inf.item.iIndent = indent;
                Marshal.StructureToPtr(inf, m.LParam, false);
            }

            m.Result = new System.IntPtr(0);
        }

        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            bool handled = false;
            
            WindowsMessage msg = (WindowsMessage)m.Msg;
            // WM_NOTIFY plus WM_REFLECT, that is 0x4e plus 0x2000, is a notification that WinForms
            // reflects back to the control that sent it, so the list handles its own notifications
            // here.
            if (msg == WindowsMessage.WM_NOTIFY + (uint)WindowsMessage.WM_REFLECT)
            {
                // Only the header is read first, to learn the code; each case then reads its own
                // larger structure from the same pointer.
                NMHDR baseInf = (NMHDR) m.GetLParam(typeof (NMHDR));
                switch ((ListViewNotices)baseInf.code) 
                {
                    //-------------------------------------------
                    // TEXT QUERY
                    //-------------------------------------------
                    case ListViewNotices.LVN_GETDISPINFOW:
                        // Only the wide LVN_GETDISPINFOW code is handled; the ANSI code falls
                        // through to the base class.
                        OnDispInfoNotice(ref m, false);
                        handled = true;
                        break;

                    //-------------------------------------------
                    // DRAG INITIATION
                    //-------------------------------------------
                    case ListViewNotices.LVN_BEGINDRAG:
                        OnBeginItemDrag(MouseButtons.Left, ref m);
                        handled = true;
                        break;

                    //-------------------------------------------
                    // RIGHT CLICK DRAG INITIATION
                    //-------------------------------------------
                    case ListViewNotices.LVN_BEGINRDRAG:
                        OnBeginItemDrag(MouseButtons.Right, ref m);
                        handled = true;
                        break;

                    //-------------------------------------------
                    // CUSTOM DRAW ITEM
                    //-------------------------------------------
                    case ListViewNotices.NM_CUSTOMDRAW:
                        OnCustomDraw(ref m);
                        handled = true;
                        break;
                }
            }
            
            // Notifications handled above never reach the base ListView. Every other message does,
            // and any exception from the base handler is caught and dropped.
            if (!handled) 
            {
                try 
                {
                    base.WndProc(ref m);
                } 
                catch (Exception){}
            }
        }

        //-------------------------------------------
        // QUERY ITEM
        //-------------------------------------------
        protected System.Windows.Forms.ListViewItem GetItem(Int32 idx)
        {
            // Unlike OnRetrieveVirtualItem, this throws ArgumentException when no handler is
            // attached or the handler yields null.
            System.Windows.Forms.ListViewItem item = null;
            if (queryItem != null) 
                queryItem(idx, out item);
            
            if (item == null)
                throw new ArgumentException("cannot find item " + idx + " via QueryItem event");
            
            return item;
        }

        //-------------------------------------------
        // BEGIN DRAGGING
        //-------------------------------------------
        protected void OnBeginItemDrag(MouseButtons mouseButton, ref System.Windows.Forms.Message m)
        {
            // iItem is the dragged row. ItemDrag is raised even when item stays null because no
            // QueryItem handler is attached.
            NMLISTVIEW inf = (NMLISTVIEW) m.GetLParam(typeof (NMLISTVIEW));
            System.Windows.Forms.ListViewItem item = null;
            
            if (queryItem != null) 
                queryItem(inf.iItem, out item);

            OnItemDrag(new System.Windows.Forms.ItemDragEventArgs(mouseButton, item));
        }

        //-------------------------------------------
        // HANDLES
        //-------------------------------------------
        protected override void OnHandleCreated(System.EventArgs e) 
        {
            // After the base class builds the window, the stored itemCount is applied again, so a
            // recreated handle shows the same rows.
            base.OnHandleCreated (e);
            SetVirtualItemCount();
        }

        /// <summary>
        /// Sets the native count to zero while the handle still exists, so the native control gets
        /// the empty count before the base class tears down; the stored count is kept for a new
        /// handle.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e) 
        {
            VirtualListSize = 0;
            base.OnHandleDestroyed(e);
        }

        //-------------------------------------------
        // CUSTOM DRAW ITEM
        //-------------------------------------------
        protected void OnCustomDraw(ref Message m)
        {
            NMLVCUSTOMDRAW inf = (NMLVCUSTOMDRAW)m.GetLParam(typeof(NMLVCUSTOMDRAW));
            switch (inf.nmcd.dwDrawStage) 
            {
                case (int)CDDS.CDDS_PREPAINT:
                    // Requesting item notifications at the prepaint stage is what makes the
                    // control send the per-item stage handled next.
                    m.Result = new System.IntPtr((int)CDRF.CDRF_NOTIFYITEMDRAW);
                    break;

                case (int)(CDDS.CDDS_ITEMPREPAINT | CDDS.CDDS_ITEM):
                {
                    if (queryItemColor != null) 
                    {
                        System.Drawing.Color tColor, bColor;
                        // dwItemSpec is the row index. The colors are converted to Win32 COLORREF
                        // values and the struct is written back so that native drawing uses them.
                        // Without a color handler, the struct goes back unchanged.
                        queryItemColor(inf.nmcd.dwItemSpec, out tColor, out bColor);
                        inf.clrText = ColorTranslator.ToWin32(tColor);
                        inf.clrTextBk = ColorTranslator.ToWin32(bColor);
                    }
                    Marshal.StructureToPtr(inf, m.LParam, false);
                    m.Result = new System.IntPtr((int)CDRF.CDRF_DODEFAULT);
                    break;
                }

                default:
                    // Every other drawing stage gets default drawing.
                    m.Result = new System.IntPtr((int)CDRF.CDRF_DODEFAULT);
                    break;
            }
        }
    }
}
