/*
 * Draws a column header over a ListView and sorts the list when a header is clicked. Attach copies
 * each column's text and width into Header objects, hides the native header and places this
 * control above the list. Attach also creates the offscreen bitmap that OnPaint draws into, so it
 * must run before the first paint. A mouse press marks the header under the pointer, and the
 * release sorts by that column, switching direction on each click. The brush, pen, header list and
 * arrow point array must exist before painting.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;

namespace OpenNETCF.System.Forms
{
    public class HeaderControl : Control
    {
        /// <summary>
        /// One brush paints both the header text and the sort arrows, and ForeColor replaces it.
        /// </summary>
        private Brush textBrush;
        private Pen borderPen;

        private Color backColor;
        private Color foreColor;

        /// <summary>
        /// Holds one Header per ListView column, in column order, so a header's index is also the
        /// column index passed to SortListView.
        /// </summary>
        private ArrayList headerList;
        /// <summary>
        /// Holds the three corners of a triangle. PrepareArrowpoints rewrites them for each header
        /// just before FillPolygon.
        /// </summary>
        internal Point[] m_arrowPoints;
        private Size DropArrowSize;

        /// <summary>
        /// Frames are drawn here and copied to the screen in one DrawImage call, so partial drawing
        /// never shows.
        /// </summary>
        private Graphics gxOff;
        private Bitmap bitmapOff;

        private ListView listView; 
        
        /// <summary>
        /// Lays the headers out left to right. With column widths 80 and 120, the headers get Left
        /// values 0 and 80.
        /// </summary>
        public void Attach(ListView listView)
        {
            this.listView = listView;
            headerList.Clear();

            int xOffset = 0;

            Header head;
            foreach (ColumnHeader col in listView.Columns)
            {
                head = new Header(col.Text);
                head.Width = col.Width;
                head.Left = xOffset;
                xOffset += col.Width;
                headerList.Add(head);
            }
            // The list moves down by the header height only while its native header is visible, so
            // a second Attach does not move it again.
            if (listView.HeaderStyle != ColumnHeaderStyle.None)
            {
                listView.HeaderStyle = ColumnHeaderStyle.None;		// Hide the original HeaderControl
                listView.Top += this.Height;
            }
            this.Width = listView.Width;
            this.Left = listView.Left;
            // The header overlaps the list by one pixel. If the list is at Top 50 and the header
            // is 20 high, the list moves to 70 and the header sits at 51.
            this.Top = listView.Top - this.Height + 1;

            // The old buffer is disposed and a new one made at the current size, so attaching
            // again after a resize gives a bitmap that fits the control.
            if (gxOff != null) gxOff.Dispose();
            if (bitmapOff != null) bitmapOff.Dispose();
            bitmapOff = new Bitmap(Width, Height);
            gxOff = Graphics.FromImage(bitmapOff);

        }

        public Color BackColor
        {
            get
            {
                return backColor;
            }

            set
            {
                backColor = value;
            }
        }

        public Color ForeColor
        {
            get
            {
                return foreColor;
            }

            set
            {
                // The brush is rebuilt only when the colour really changes, and the old brush is
                // disposed first.
                if (foreColor != value)
                {
                    foreColor = value;
                    textBrush.Dispose();
                    textBrush = new SolidBrush(foreColor);
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {

            Graphics gr = gxOff;
            gr.Clear(backColor); // Clear with background color

            Rectangle rCol = Rectangle.Empty;

            // xOffset adds up the header widths and gives the same positions as the Left values
            // set by Attach.
            int xOffset = 0;

            for (int i = 0; i < headerList.Count; i++)
            {
                Header head = (Header)headerList[i];
                SizeF size = gr.MeasureString((string)head.Text, this.Font);
                switch (head.TextAlign)
                {
                    case HorizontalAlignment.Center:
                        // Centred text starts at (width - textWidth) / 2 + xOffset. For width 100,
                        // text width 40 and offset 80, that gives x = 110.
                        rCol = new Rectangle((int)(head.Width - size.Width) / 2 + xOffset, (int)(this.Height - size.Height) / 2, (int)size.Width, (int)size.Height);
                        break;
                    case HorizontalAlignment.Left:
                        rCol = new Rectangle(xOffset + 4, (int)(this.Height - size.Height) / 2, (int)size.Width, (int)size.Height);
                        break;
                    case HorizontalAlignment.Right:
                        // Right-aligned text ends 4 pixels before the column's right edge,
                        // matching the 4-pixel inset used for left alignment.
                        rCol = new Rectangle((int)(head.Width - size.Width) - 4 + xOffset, (int)(this.Height - size.Height) / 2, (int)size.Width, (int)size.Height);
                        break;
                }
                if (head.Pushed)
                {
                    // A pressed header draws its text one pixel right and down, so it looks pushed
                    // in.
                    rCol.X += 1;
                    rCol.Y += 1;
                }

                gr.DrawString(head.Text, this.Font, textBrush, rCol);

                gr.DrawLine(borderPen, xOffset, 0, xOffset, this.Height);

                // Every header gets an arrow: up when ascending and down otherwise. The position
                // comes from head.Left and the text width, whatever the alignment.
                if (head.ascending)
                {
                    PrepareArrowpoints(head.Left + rCol.Width+20, false);
                }
                else
                {
                    PrepareArrowpoints(head.Left + rCol.Width+20, true);
                }
                gr.FillPolygon(textBrush, m_arrowPoints);             
                
                xOffset += head.Width;
            }

            // The border is drawn after the columns so the separators cannot cover it.
            DrawBorder(gr);
            e.Graphics.DrawImage(bitmapOff, 0, 0);
        }

        /// <summary>
        /// The header under the pointer is marked pushed and the loop stops there. Headers before
        /// it are cleared, and if no header is hit, all are cleared.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            for (int i = 0; i < headerList.Count; i++)
            {
                Header head = (Header)headerList[i];
                Rectangle rCol = new Rectangle(head.Left, 0, head.Width, this.Height);

                if (rCol.Contains(e.X, e.Y))
                {
                    head.Pushed = true;
                    this.Invalidate();
                    return;
                }
                else
                {
                    head.Pushed = false;
                }
            }
        }

        /// <summary>
        /// The first pushed header is sorted, even if the button is released outside it.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            for (int i = 0; i < headerList.Count; i++)
            {
                Header head = (Header)headerList[i];
                if (head.Pushed)
                {
                    head.Pushed = false;
                    this.Invalidate();
                    SortListView(i);
                    return;
                }
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // do not paint the background because it's not needed
        }

        /// <summary>
        /// The rectangle is made one pixel smaller because DrawRectangle covers width + 1 by height
        /// + 1 pixels, which keeps the right and bottom edges inside the control.
        /// </summary>
        private void DrawBorder(Graphics gr)
        {
            Rectangle r = this.ClientRectangle;
            r.Height -= 1;
            r.Width -= 1;
            gr.DrawRectangle(borderPen, r);
        }

        /// <summary>
        /// The direction flips before sorting. A header starts with ascending false, so its first
        /// click sorts ascending. Items are wrapped, sorted, then cleared and added back between
        /// BeginUpdate and EndUpdate.
        /// </summary>
        private void SortListView(int column)
        {
            Header head = (Header)headerList[column];
            head.ascending = !head.ascending;
            int itemCount = listView.Items.Count;
            listView.BeginUpdate();
            ArrayList tempSortList = new ArrayList();
            for (int i = 0; i < itemCount; i++)
            {
                tempSortList.Add(new SortWrapper(listView.Items[i], column));
            }

            // ArrayList.Sort is not stable, so items with equal text may change their order.
            tempSortList.Sort(0, tempSortList.Count, new SortWrapper.SortComparer(head.ascending));
            listView.Items.Clear();

            for (int i = 0; i < itemCount; i++)
            {
                listView.Items.Add(((SortWrapper)tempSortList[i]).sortItem);
            }
            listView.EndUpdate();
        }

        /// <summary>
        /// A down arrow has its flat side on top and its point below. An up arrow is 2 pixels wider
        /// and points upward. With xPos 100 and an 8-by-4 arrow, the down arrow spans x 88 to 96
        /// with its point at x 92.
        /// </summary>
        private void PrepareArrowpoints(int xPos, bool arrowDown)
        {
            if (arrowDown)
            {
                m_arrowPoints[0].X = xPos - DropArrowSize.Width - 4;
                // The base sits near the vertical middle, moved by half the font size minus 2.
                m_arrowPoints[0].Y = (this.Height - DropArrowSize.Height + 1) / 2 + (int)Font.Size / 2 - 2;
                m_arrowPoints[1].X = m_arrowPoints[0].X + DropArrowSize.Width;
                m_arrowPoints[1].Y = m_arrowPoints[0].Y;
                m_arrowPoints[2].X = m_arrowPoints[0].X + DropArrowSize.Width / 2;
                m_arrowPoints[2].Y = m_arrowPoints[0].Y + DropArrowSize.Height;
            }
            else
            {
                m_arrowPoints[0].X = xPos - DropArrowSize.Width - 4;
                m_arrowPoints[0].Y = (this.Height - DropArrowSize.Height + 1) / 2 + (int)Font.Size / 2 - 2;
                m_arrowPoints[1].X = m_arrowPoints[0].X + DropArrowSize.Width + 2;
                m_arrowPoints[1].Y = m_arrowPoints[0].Y;
                m_arrowPoints[2].X = m_arrowPoints[0].X + DropArrowSize.Width / 2 + 1;
                m_arrowPoints[2].Y = m_arrowPoints[0].Y - DropArrowSize.Height - 1;
            }
        }

    }

    /// <summary>
    /// Holds one column's display and sort state. Attach sets Left, the mouse handlers set Pushed
    /// and SortListView flips ascending.
    /// </summary>
    public class Header
    {
        private string text;
        internal bool ascending;
        private int width;
        private HorizontalAlignment textAlign;
        internal bool Pushed = false;
        internal int Left = 0;

        public Header(string text)
        {
            this.text = text;
            this.ascending = false;
            this.textAlign = HorizontalAlignment.Left;
        }

        public HorizontalAlignment TextAlign
        {
            get
            {
                return textAlign;
            }

            set
            {
                textAlign = value;
            }
        }

        public int Width
        {
            get
            {
                return width;
            }

            set
            {
                width = value;
            }
        }

        public string Text
        {
            get
            {
                return text;
            }

            set
            {
                text = value;
            }
        }
    }

    /// <summary>
    /// Pairs a ListViewItem with the column it is sorted by, so the comparer can read that
    /// subitem's text.
    /// </summary>
    public class SortWrapper
    {
        internal ListViewItem sortItem;
        internal int sortColumn;

        public SortWrapper(ListViewItem Item, int iColumn)
        {
            sortItem = Item;
            sortColumn = iColumn;
        }

        public string Text
        {
            get
            {
                return sortItem.SubItems[sortColumn].Text;
            }
        }

        public class SortComparer : IComparer
        {
            private bool ascending;

            public SortComparer(bool asc)
            {
                ascending = asc;
            }

            public int Compare(object x, object y)
            {
                SortWrapper strx = (SortWrapper)x;
                SortWrapper stry = (SortWrapper)y;
                // An item with fewer subitems than sortColumn + 1 compares as an empty string.
                string strA = strx.sortColumn < strx.sortItem.SubItems.Count ? strx.sortItem.SubItems[strx.sortColumn].Text : "";
                string strB = stry.sortColumn < stry.sortItem.SubItems.Count ? stry.sortItem.SubItems[stry.sortColumn].Text : "";
                // CompareTo compares using the current culture, and the sign is flipped for
                // descending order. "b" against "a" gives 1 ascending and -1 descending.
                return strA.CompareTo(strB) * (ascending ? 1 : -1);
            }
        }
    }
}
