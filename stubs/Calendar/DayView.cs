// Stand-in for the Calendar control library, which can't be had here: a day view that draws the
// days on show with their appointments and turns clicks and drags into a selection. Only the
// members frmAgenda and its designer use.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Calendar
{
    public class DayView : Control
    {
        private const int HeaderHeight = 20;
        private const int HourWidth = 40;
        private const int HalfHours = 48;

        private readonly VScrollBar scrollBar = new VScrollBar {Dock = DockStyle.Right};
        private readonly List<KeyValuePair<Rectangle, Appointment>> drawn =
            new List<KeyValuePair<Rectangle, Appointment>>();
        private int daysToShow = 1;
        private int halfHourHeight = 15;
        private DateTime startDate = DateTime.Today;
        private bool pressed;

        public DayView()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            DoubleBuffered = true;
            BackColor = Color.White;
            scrollBar.ValueChanged += (sender, e) => Invalidate();
            Controls.Add(scrollBar);
            ScrollTo(16);
        }

        public event EventHandler SelectionChanged;
        public event EventHandler<ResolveAppointmentsEventArgs> ResolveAppointments;
        public event EventHandler<NewAppointmentEventArgs> NewAppointment;

        public DrawTool ActiveTool { get; set; }
        public bool AllowInplaceEditing { get; set; }
        public DateTime SelectionStart { get; set; }
        public DateTime SelectionEnd { get; set; }
        public Appointment SelectedAppointment { get; set; }

        public int DaysToShow
        {
            get { return daysToShow; }
            set
            {
                daysToShow = value;
                Invalidate();
            }
        }

        /// <summary>The height of half an hour, in pixels.</summary>
        public int HalfHourHeight
        {
            get { return halfHourHeight; }
            set
            {
                var top = scrollBar.Value / halfHourHeight;
                halfHourHeight = value;
                ScrollTo(top);
                Invalidate();
            }
        }

        public DateTime StartDate
        {
            get { return startDate; }
            set
            {
                startDate = value;
                Invalidate();
            }
        }

        private int DayWidth
        {
            get { return Math.Max(1, (ClientSize.Width - HourWidth - scrollBar.Width) / daysToShow); }
        }

        /// <summary>Redraws the view. The owner calls it from its reading threads too: there it is handed to the view's thread.</summary>
        public new void Invalidate()
        {
            if (!InvokeRequired) base.Invalidate();
            else if (IsHandleCreated) BeginInvoke(new MethodInvoker(base.Invalidate));
        }

        /// <summary>The start of the half-hour cell under the point.</summary>
        internal DateTime TimeAt(Point point)
        {
            var day = Math.Max(0, Math.Min(daysToShow - 1, (point.X - HourWidth) / DayWidth));
            var half = Math.Max(0, Math.Min(HalfHours - 1, (point.Y - HeaderHeight + scrollBar.Value) / halfHourHeight));
            return startDate.Date.AddDays(day).AddMinutes(30 * half);
        }

        /// <summary>Where on the day from its start, times past its end clamped to the bottom.</summary>
        private Rectangle Cell(DateTime from, DateTime to)
        {
            var day = (from.Date - startDate.Date).Days;
            var top = Math.Min(HalfHours, (from - from.Date).TotalMinutes / 30);
            var bottom = Math.Min(HalfHours, (to - from.Date).TotalMinutes / 30);
            var y = HeaderHeight - scrollBar.Value + (int) (top * halfHourHeight);
            return new Rectangle(HourWidth + day * DayWidth, y, DayWidth, (int) (bottom * halfHourHeight) - (int) (top * halfHourHeight));
        }

        private void ScrollTo(int halfHour)
        {
            var visible = Math.Max(1, ClientSize.Height - HeaderHeight);
            scrollBar.Maximum = HalfHours * halfHourHeight - 1;
            scrollBar.LargeChange = visible;
            scrollBar.SmallChange = halfHourHeight;
            scrollBar.Value = Math.Max(0, Math.Min(halfHour * halfHourHeight, HalfHours * halfHourHeight - visible));
        }

        protected override void OnResize(EventArgs e)
        {
            ScrollTo(scrollBar.Value / halfHourHeight);
            base.OnResize(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            var width = DayWidth * daysToShow;
            g.SetClip(new Rectangle(0, HeaderHeight, ClientSize.Width, ClientSize.Height - HeaderHeight));
            if (SelectedAppointment == null && SelectionEnd > SelectionStart)
                g.FillRectangle(Brushes.LightSkyBlue, Cell(SelectionStart, SelectionEnd));
            for (var half = 0; half < HalfHours; half++)
            {
                var y = HeaderHeight - scrollBar.Value + half * halfHourHeight;
                g.DrawLine(half % 2 == 0 ? Pens.DarkGray : Pens.Gainsboro, HourWidth, y, HourWidth + width, y);
                if (half % 2 == 0) g.DrawString((half / 2).ToString("00") + ":00", Font, Brushes.Black, 2, y + 1);
            }

            var args = new ResolveAppointmentsEventArgs(startDate.Date, startDate.Date.AddDays(daysToShow).AddTicks(-1));
            ResolveAppointments?.Invoke(this, args);
            drawn.Clear();
            foreach (var appointment in args.Appointments)
            {
                var rect = Cell(appointment.StartDate, appointment.EndDate);
                rect.Inflate(-3, 0);
                using (var fill = new SolidBrush(appointment.Color))
                    g.FillRectangle(fill, rect);
                using (var frame = new Pen(appointment.BorderColor, appointment == SelectedAppointment ? 4 : 2))
                    g.DrawRectangle(frame, rect);
                g.DrawString(appointment.Title, Font, Brushes.Black, rect);
                drawn.Add(new KeyValuePair<Rectangle, Appointment>(rect, appointment));
            }

            g.ResetClip();
            g.FillRectangle(SystemBrushes.Control, 0, 0, ClientSize.Width, HeaderHeight);
            for (var day = 0; day < daysToShow; day++)
            {
                var x = HourWidth + day * DayWidth;
                g.DrawString(startDate.Date.AddDays(day).ToString("ddd dd/MM"), Font, Brushes.Black, x + 2, 3);
                g.DrawLine(Pens.Black, x, 0, x, ClientSize.Height);
            }
            base.OnPaint(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            pressed = e.Button == MouseButtons.Left;
            if (!pressed) return;
            SelectedAppointment = null;
            for (var i = drawn.Count - 1; i >= 0 && SelectedAppointment == null; i--)
            {
                if (drawn[i].Key.Contains(e.Location)) SelectedAppointment = drawn[i].Value;
            }
            if (SelectedAppointment == null) ActiveTool?.MouseDown(e);
            Invalidate();
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (pressed && SelectedAppointment == null) ActiveTool?.MouseMove(e);
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (pressed)
            {
                if (SelectedAppointment == null) ActiveTool?.MouseMove(e);
                pressed = false;
                SelectionChanged?.Invoke(this, EventArgs.Empty);
            }
            base.OnMouseUp(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (AllowInplaceEditing && SelectedAppointment == null && SelectionEnd > SelectionStart)
                NewAppointment?.Invoke(this, new NewAppointmentEventArgs
                    {StartDate = SelectionStart, EndDate = SelectionEnd, Title = e.KeyChar.ToString()});
            base.OnKeyPress(e);
        }
    }

    /// <summary>Turns a click or drag over free time into the view's selection of half-hour cells.</summary>
    public class DrawTool
    {
        private DateTime anchor;

        public DayView DayView { get; set; }

        internal void MouseDown(MouseEventArgs e)
        {
            anchor = DayView.TimeAt(e.Location);
            MouseMove(e);
        }

        internal void MouseMove(MouseEventArgs e)
        {
            var time = anchor.Date + DayView.TimeAt(e.Location).TimeOfDay;
            DayView.SelectedAppointment = null;
            DayView.SelectionStart = time < anchor ? time : anchor;
            DayView.SelectionEnd = (time < anchor ? anchor : time).AddMinutes(30);
            DayView.Invalidate();
        }
    }
}
