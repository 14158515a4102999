// Stands in for the weekly maintenance calendar ActiveX control (axcalendar OCX, interop in 011/020):
// a managed 7-day by 24-hour grid with the OCX's methods (SetSelection, GetSelection, SetWindowEnabled)
// and its OnChanged event, raised when the user changes cells. Mono cannot host the ActiveX (AxHost).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CalendarActiveX
{
    public class CalendarActiveXControl : Control
    {
        private readonly short[,] _Cells = new short[7, 24];
        private bool _WindowEnabled = true;
        private int _DragDay = -1, _DragHour = -1;
        private short _DragValue;

        public event EventHandler OnChanged;

        public CalendarActiveXControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            BackColor = SystemColors.Window;
        }

        public void SetSelection(short hour, short day, short selected)
        {
            _Cells[day, hour] = selected;
            Invalidate();
        }

        public short GetSelection(short hour, short day)
        {
            return _Cells[day, hour];
        }

        public void SetWindowEnabled(short enabled)
        {
            _WindowEnabled = enabled != 0;
            Invalidate();
        }

        private int LabelWidth { get { return 34; } }
        private int HeaderHeight { get { return 16; } }
        private float CellWidth { get { return (Width - LabelWidth - 1) / 24f; } }
        private float CellHeight { get { return (Height - HeaderHeight - 1) / 7f; } }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Brush text = _WindowEnabled ? SystemBrushes.ControlText : SystemBrushes.GrayText;
            Brush on = _WindowEnabled ? Brushes.SteelBlue : Brushes.Silver;
            string[] days = System.Globalization.CultureInfo.InvariantCulture.DateTimeFormat.AbbreviatedDayNames;
            using (Font small = new Font(Font.FontFamily, 6.5f))
            {
                for (int h = 0; h < 24; h += 2)
                    g.DrawString(h.ToString(), small, text, LabelWidth + h * CellWidth, 2);
                for (int d = 0; d < 7; d++)
                {
                    float y = HeaderHeight + d * CellHeight;
                    g.DrawString(days[d], small, text, 2, y + 2);
                    for (int h = 0; h < 24; h++)
                    {
                        RectangleF r = new RectangleF(LabelWidth + h * CellWidth, y, CellWidth, CellHeight);
                        if (_Cells[d, h] == 1)
                            g.FillRectangle(on, r);
                        g.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width, r.Height);
                    }
                }
            }
        }

        private bool HitCell(Point p, out int day, out int hour)
        {
            hour = (int)((p.X - LabelWidth) / CellWidth);
            day = (int)((p.Y - HeaderHeight) / CellHeight);
            return p.X >= LabelWidth && p.Y >= HeaderHeight && hour >= 0 && hour < 24 && day >= 0 && day < 7;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            int d, h;
            if (!_WindowEnabled || e.Button != MouseButtons.Left || !HitCell(e.Location, out d, out h))
                return;
            _DragDay = d;
            _DragHour = h;
            _DragValue = (short)(_Cells[d, h] == 1 ? 0 : 1);
            SetCell(d, h);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            int d, h;
            if (_DragDay < 0 || !HitCell(e.Location, out d, out h))
                return;
            // a drag marks the rectangle from the first cell to the one under the mouse
            for (int dd = Math.Min(d, _DragDay); dd <= Math.Max(d, _DragDay); dd++)
                for (int hh = Math.Min(h, _DragHour); hh <= Math.Max(h, _DragHour); hh++)
                    SetCell(dd, hh);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            _DragDay = -1;
        }

        private void SetCell(int d, int h)
        {
            if (_Cells[d, h] == _DragValue)
                return;
            _Cells[d, h] = _DragValue;
            Invalidate();
            if (OnChanged != null)
                OnChanged(this, EventArgs.Empty);
        }
    }
}
