// Stand-in for Infragistics.Win.UltraWinSchedule (calendar info bound to a table of appointments, day/week/month views that draw them, and their print document).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinSchedule
{
    public enum SchedulePrintStyle { Daily, Weekly, Monthly, Tri, Memo, Calendar }
    public enum WeeklyLayoutStyle { Default, TopToBottom, LeftToRight }
    public enum MonthlyLayoutStyle { Default, OnePage }
    public enum TimeDisplayStyleEnum { None, StartTime, StartAndEndTime }
    public enum ShowEditorButtons { Never, Always }
    public enum OwnerNavigationStyle { Default, None, Scrollbar, NavigationButtons, Auto }
    public enum OwnerDisplayStyle { Merged, Separate }
    public enum WeekendDisplayStyleEnum { Full, Compressed }
    public enum ViewStyle { Standard, Office2000, Office2003, Office2007, Outlook2007 }
    public enum DayViewGroupingStyle { DateThenOwner, OwnerThenDate, Auto }
    [Flags] public enum CalendarInfoCategories { None = 0, Owners = 1, Days = 2, Appointments = 4, All = 7 }

    public class Day
    {
        internal Day(DateTime date) { Date = date.Date; }
        public DateTime Date { get; }
        public override bool Equals(object obj) => obj is Day d && d.Date == Date;
        public override int GetHashCode() => Date.GetHashCode();
    }

    public class VisibleDay
    {
        internal VisibleDay(Day day) { Day = day; }
        public Day Day { get; }
    }

    public class Appointment
    {
        public DateTime StartDateTime { get; set; }
        public DateTime EndDateTime { get; set; }
        public string Subject { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
        public bool AllDayEvent { get; set; }
        public string OwnerKey { get; set; }
        public object DataKey { get; set; }
        public Appearance Appearance { get; } = new Appearance();
        internal UltraCalendarInfo Info { get; set; }
        public Day Day => new Day(StartDateTime);
        public bool Selected
        {
            get => Info?.SelectedAppointments.Contains(this) ?? false;
            set
            {
                if (Info == null || value == Selected) return;
                if (value) Info.SelectedAppointments.Add(this); else Info.SelectedAppointments.Remove(this);
                Info.RaiseChanged();
            }
        }
    }

    public class Outlook2007ColorScheme { }

    public class Outlook2007ColorSchemes
    {
        public Outlook2007ColorScheme DefaultScheme { get; } = new Outlook2007ColorScheme();
    }

    public class Owner
    {
        internal Owner(string key, string name) { Key = key; Name = name; }
        public string Key { get; }
        public string Name { get; set; }
        public bool Visible { get; set; } = true;
        public bool Locked { get; set; }
        public DefaultableBoolean AppointmentActionsEnabled { get; set; }
        public Outlook2007ColorScheme Outlook2007ColorScheme { get; set; }
    }

    public class OwnersCollection : Collection<Owner>
    {
        public Owner UnassignedOwner { get; } = new Owner(string.Empty, string.Empty);
        public Owner Add(string key, string name) { var o = new Owner(key, name); Add(o); return o; }
        public Owner this[string key] => this.FirstOrDefault(o => o.Key == key);
    }

    /// <summary>Reads the appointments from a table of a data set through the member names.</summary>
    public class AppointmentsDataBinding
    {
        private readonly UltraCalendarInfo info;
        internal AppointmentsDataBinding(UltraCalendarInfo info) { this.info = info; }
        public object DataSource { get; private set; }
        public string DataMember { get; private set; }
        public Control BindingContextControl { get; set; }
        public string SubjectMember { get => subject; set { subject = value; info.Reload(); } }
        public string DescriptionMember { get => description; set { description = value; info.Reload(); } }
        public string StartDateTimeMember { get => start; set { start = value; info.Reload(); } }
        public string EndDateTimeMember { get => end; set { end = value; info.Reload(); } }
        public string OwnerKeyMember { get => owner; set { owner = value; info.Reload(); } }
        public string AllDayEventMember { get => allDay; set { allDay = value; info.Reload(); } }
        public string DataKeyMember { get => dataKey; set { dataKey = value; info.Reload(); } }
        private string subject, description, start, end, owner, allDay, dataKey;

        public void SetDataBinding(object dataSource, string dataMember) { DataSource = dataSource; DataMember = dataMember; info.Reload(); }

        internal DataTable Table => DataSource switch
        {
            DataSet s => s.Tables.Count == 0 ? null : (!string.IsNullOrEmpty(DataMember) && s.Tables.Contains(DataMember) ? s.Tables[DataMember] : s.Tables[0]),
            DataTable t => t,
            DataView v => v.Table,
            _ => null
        };

        internal IEnumerable<Appointment> Read()
        {
            var table = Table;
            if (table == null || string.IsNullOrEmpty(start)) yield break;
            object Get(DataRow r, string m) => !string.IsNullOrEmpty(m) && table.Columns.Contains(m) && !(r[m] is DBNull) ? r[m] : null;
            foreach (DataRow row in table.Rows)
            {
                if (!(Get(row, start) is DateTime s)) continue;
                yield return new Appointment
                {
                    StartDateTime = s,
                    EndDateTime = Get(row, end) is DateTime e ? e : s,
                    Subject = Get(row, subject)?.ToString() ?? string.Empty,
                    Description = Get(row, description)?.ToString() ?? string.Empty,
                    OwnerKey = Get(row, owner)?.ToString(),
                    AllDayEvent = Get(row, allDay) is bool b && b,
                    DataKey = Get(row, dataKey),
                    Info = info
                };
            }
        }
    }

    /// <summary>The calendar data: owners, appointments (from DataBindingsForAppointments), the active day and the selection.</summary>
    public class UltraCalendarInfo : Component
    {
        private Day activeDay = new Day(DateTime.Today);

        public UltraCalendarInfo() { DataBindingsForAppointments = new AppointmentsDataBinding(this); }
        public UltraCalendarInfo(IContainer container) : this() { container?.Add(this); }

        public AppointmentsDataBinding DataBindingsForAppointments { get; }
        public OwnersCollection Owners { get; } = new OwnersCollection();
        public List<Appointment> Appointments { get; } = new List<Appointment>();
        public List<Appointment> SelectedAppointments { get; } = new List<Appointment>();
        public bool AppointmentActionsEnabled { get; set; }
        /// <summary>
        /// MinDate and MaxDate are stored but not enforced here: days and appointments outside them
        /// are still shown.
        /// </summary>
        public DateTime MinDate { get; set; } = DateTime.MinValue;
        public DateTime MaxDate { get; set; } = DateTime.MaxValue;
        public Day ActiveDay { get => activeDay; set { activeDay = value ?? activeDay; RaiseChanged(); } }

        internal event EventHandler Changed;
        internal void RaiseChanged() => Changed?.Invoke(this, EventArgs.Empty);

        /// <summary>
        /// The table is read only when the binding or a member name is set, so rows added, changed
        /// or deleted later are not picked up; the Infragistics binding follows changes to its
        /// source. Each reload also clears the selection.
        /// </summary>
        internal void Reload()
        {
            Appointments.Clear();
            SelectedAppointments.Clear();
            Appointments.AddRange(DataBindingsForAppointments.Read().OrderBy(a => a.StartDateTime));
            RaiseChanged();
        }

        /// <summary>Writes the appointments (categories: Appointments) as XML.</summary>
        public void SaveAsXml(string path, CalendarInfoCategories categories)
        {
            var table = new DataTable("Appointment");
            foreach (var c in new[] { "Subject", "Description", "OwnerKey", "DataKey" }) table.Columns.Add(c, typeof(string));
            table.Columns.Add("StartDateTime", typeof(DateTime));
            table.Columns.Add("EndDateTime", typeof(DateTime));
            table.Columns.Add("AllDayEvent", typeof(bool));
            // Only the Appointments category writes rows, as a plain DataSet table, so owners and
            // days are not written, whereas the Infragistics component saves those categories too.
            if ((categories & CalendarInfoCategories.Appointments) != 0)
                foreach (var a in Appointments)
                    table.Rows.Add(a.Subject, a.Description, a.OwnerKey, a.DataKey?.ToString(), a.StartDateTime, a.EndDateTime, a.AllDayEvent);
            var set = new DataSet("CalendarInfo");
            set.Tables.Add(table);
            set.WriteXml(path);
        }
    }

    public class UltraCalendarLook : Component
    {
        public UltraCalendarLook() { }
        public UltraCalendarLook(IContainer container) { container?.Add(this); }
        public ViewStyle ViewStyle { get; set; }
        public Outlook2007ColorSchemes Outlook2007ColorSchemes { get; } = new Outlook2007ColorSchemes();
    }

    public class AfterActiveDayChangedEventArgs : EventArgs { }

    public class BeforeAppointmentToolTipDisplayedEventArgs : CancelEventArgs { }

    /// <summary>Draws the days of a view as cells listing their appointments.</summary>
    public abstract class UltraScheduleControlBase : Control
    {
        private UltraCalendarInfo info;
        private readonly List<(Rectangle Bounds, Appointment Appointment)> hits = new List<(Rectangle, Appointment)>();
        private readonly List<(Rectangle Bounds, DateTime Day)> dayCells = new List<(Rectangle, DateTime)>();
        protected DateTime firstDay = DateTime.Today;

        protected UltraScheduleControlBase()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            BackColor = SystemColors.Window;
        }

        public UltraCalendarInfo CalendarInfo
        {
            get => info;
            set
            {
                if (info != null) info.Changed -= OnInfoChanged;
                info = value;
                if (info != null) info.Changed += OnInfoChanged;
                Invalidate();
            }
        }
        public UltraCalendarLook CalendarLook { get; set; }
        /// <summary>
        /// AutoAppointmentDialog is only stored, and no dialog opens here, while the Infragistics
        /// views open the appointment dialog on double-click when it is set.
        /// </summary>
        public bool AutoAppointmentDialog { get; set; }

        private void OnInfoChanged(object sender, EventArgs e) => Invalidate();

        /// <summary>The days shown and how many columns they take.</summary>
        protected abstract (DateTime[] Days, int Columns) Layout();

        public Appointment GetAppointmentFromPoint(Point point) => hits.LastOrDefault(h => h.Bounds.Contains(point)).Appointment;

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            hits.Clear();
            dayCells.Clear();
            var (days, columns) = Layout();
            if (days.Length == 0) return;
            int rows = (days.Length + columns - 1) / columns;
            int cellW = Math.Max(1, Width / columns), cellH = Math.Max(1, Height / rows);
            int line = Font.Height + 2;
            using var bold = new Font(Font, FontStyle.Bold);
            for (int i = 0; i < days.Length; i++)
            {
                var r = new Rectangle(i % columns * cellW, i / columns * cellH, cellW - 1, cellH - 1);
                dayCells.Add((r, days[i]));
                bool active = info?.ActiveDay?.Date == days[i];
                e.Graphics.FillRectangle(active ? SystemBrushes.Info : SystemBrushes.Window, r);
                e.Graphics.DrawRectangle(SystemPens.ControlDark, r);
                TextRenderer.DrawText(e.Graphics, days[i].ToString("ddd d MMM"), bold, new Rectangle(r.X + 2, r.Y + 1, r.Width - 4, line), SystemColors.ControlText, TextFormatFlags.EndEllipsis);
                int y = r.Y + line + 1;
                // Every appointment spanning the day is listed in one cell, whatever its OwnerKey
                // or Owner.Visible, and without time slots; the Infragistics day view places them
                // by time and the views can show owners separately.
                foreach (var a in info?.Appointments.Where(a => a.StartDateTime.Date <= days[i] && a.EndDateTime.Date >= days[i]) ?? Enumerable.Empty<Appointment>())
                {
                    if (y + line > r.Bottom) break;
                    var ar = new Rectangle(r.X + 2, y, r.Width - 4, line - 1);
                    using (var back = new SolidBrush(a.Appearance.BackColor.IsEmpty ? Color.AliceBlue : a.Appearance.BackColor))
                        e.Graphics.FillRectangle(a.Selected ? SystemBrushes.Highlight : back, ar);
                    var text = (a.AllDayEvent ? string.Empty : a.StartDateTime.ToString("t") + " ") + a.Subject;
                    TextRenderer.DrawText(e.Graphics, text, Font, ar, a.Selected ? SystemColors.HighlightText : SystemColors.ControlText, TextFormatFlags.EndEllipsis | TextFormatFlags.VerticalCenter);
                    hits.Add((ar, a));
                    y += line;
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            var hit = GetAppointmentFromPoint(e.Location);
            var cell = dayCells.FirstOrDefault(c => c.Bounds.Contains(e.Location));
            if (info != null)
            {
                // A click selects only the appointment hit and clears any earlier selection, with
                // no Ctrl multi-selection as in the Infragistics views; clicking empty space keeps
                // the selection and only moves the active day.
                if (hit != null) { foreach (var a in info.SelectedAppointments.ToList()) a.Selected = false; hit.Selected = true; }
                if (cell.Bounds.Width > 0) info.ActiveDay = new Day(cell.Day);
            }
            base.OnMouseDown(e);
        }

        public void ScrollDayIntoView(DateTime date) => ScrollDayIntoView(date, false);
        public virtual void ScrollDayIntoView(DateTime date, bool toTop) { firstDay = date.Date; Invalidate(); }
    }

    public class UltraDayView : UltraScheduleControlBase
    {
        public DayViewGroupingStyle GroupingStyle { get; set; }
        public int MinimumColumnWidth { get; set; }
        public int MaximumVisibleDays { get; set; } = 7;
        public DefaultableBoolean CurrentTimeIndicatorVisible { get; set; }
        public VisibleDay[] VisibleDays => Layout().Days.Select(d => new VisibleDay(new Day(d))).ToArray();

        protected override (DateTime[] Days, int Columns) Layout()
        {
            var start = CalendarInfo?.ActiveDay?.Date ?? firstDay;
            // The day count is the width divided by MinimumColumnWidth, capped by
            // MaximumVisibleDays: 700 pixels at 150 gives 4 days, and with no minimum width all
            // MaximumVisibleDays days are shown.
            int count = Math.Max(1, Math.Min(MaximumVisibleDays, MinimumColumnWidth > 0 ? Math.Max(1, Width / MinimumColumnWidth) : MaximumVisibleDays));
            return (Enumerable.Range(0, count).Select(i => start.AddDays(i)).ToArray(), count);
        }
    }

    public class UltraWeekView : UltraScheduleControlBase
    {
        public bool AppointmentEndTimeVisible { get; set; }
        public int MaximumOwnersInView { get; set; }
        public OwnerDisplayStyle OwnerDisplayStyle { get; set; }
        public OwnerNavigationStyle OwnerNavigationStyle { get; set; }
        public ShowEditorButtons ShowEditorButtons { get; set; }
        public TimeDisplayStyleEnum TimeDisplayStyle { get; set; }
        public Day FirstVisibleDay => new Day(Layout().Days[0]);

        protected override (DateTime[] Days, int Columns) Layout()
        {
            // Weeks always start on Sunday here, because DayOfWeek counts from Sunday, whereas the
            // Infragistics calendar takes its first day of the week from its settings.
            var start = firstDay.AddDays(-(int)firstDay.DayOfWeek);
            return (Enumerable.Range(0, 7).Select(i => start.AddDays(i)).ToArray(), 7);
        }
    }

    public class UltraMonthViewSingle : UltraScheduleControlBase
    {
        public bool AppointmentEndTimeVisible { get; set; }
        public int MaximumOwnersInView { get; set; }
        public OwnerDisplayStyle OwnerDisplayStyle { get; set; }
        public OwnerNavigationStyle OwnerNavigationStyle { get; set; }
        public ShowEditorButtons ShowEditorButtons { get; set; }
        public TimeDisplayStyleEnum TimeDisplayStyle { get; set; }
        public WeekendDisplayStyleEnum WeekendDisplayStyle { get; set; }
        public int VisibleWeeks { get; set; } = 5;
        public Day FirstVisibleDay => new Day(Layout().Days[0]);

        protected override (DateTime[] Days, int Columns) Layout()
        {
            var start = firstDay.AddDays(-(int)firstDay.DayOfWeek);
            return (Enumerable.Range(0, 7 * Math.Max(1, VisibleWeeks)).Select(i => start.AddDays(i)).ToArray(), 7);
        }
    }

    public class PageHeaderFooter
    {
        public string TextLeft { get; set; } = string.Empty;
        public string TextCenter { get; set; } = string.Empty;
        public string TextRight { get; set; } = string.Empty;
        public Appearance Appearance { get; } = new Appearance();
        public Margins Margins { get; } = new Margins(0, 0, 0, 0);
    }

    /// <summary>Prints the appointments from StartDate on, a line per appointment, grouped by day.</summary>
    public class UltraSchedulePrintDocument : PrintDocument
    {
        private int next;
        public UltraSchedulePrintDocument() { }
        public UltraSchedulePrintDocument(IContainer container) { container?.Add(this); }
        public UltraCalendarInfo CalendarInfo { get; set; }
        public UltraCalendarLook CalendarLook { get; set; }
        public UltraDayView TemplateDayView { get; set; }
        public UltraWeekView TemplateWeekView { get; set; }
        public UltraMonthViewSingle TemplateMonthViewSingle { get; set; }
        /// <summary>
        /// PrintStyle, the layout styles and the template views are only stored, and every page is
        /// an appointment list, unlike the Infragistics print document, which prints calendar
        /// layouts.
        /// </summary>
        public SchedulePrintStyle PrintStyle { get; set; }
        public WeeklyLayoutStyle WeeklyLayoutStyle { get; set; }
        public MonthlyLayoutStyle MonthlyLayoutStyle { get; set; }
        public DateTime StartDate { get; set; } = DateTime.Today;
        public PageHeaderFooter Header { get; } = new PageHeaderFooter();
        public PageHeaderFooter Footer { get; } = new PageHeaderFooter();

        protected override void OnBeginPrint(PrintEventArgs e) { next = 0; base.OnBeginPrint(e); }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            var bounds = e.MarginBounds;
            var baseFont = SystemFonts.DefaultFont;
            using var headerFont = Header.Appearance.FontData.Apply(baseFont);
            using var footerFont = Footer.Appearance.FontData.Apply(baseFont);
            float y = bounds.Top;
            // Of the header and footer texts, only Header.TextLeft and Footer.TextCenter are
            // printed.
            e.Graphics.DrawString(Header.TextLeft, headerFont, Brushes.Black, bounds.Left, y);
            y += headerFont.GetHeight(e.Graphics) + Header.Margins.Bottom;
            var footerHeight = footerFont.GetHeight(e.Graphics) * 2 + Footer.Margins.Top;
            // Appointments ending before StartDate are left out, and there is no end date, so
            // pages run until all later ones are listed; next carries the position across pages.
            var items = CalendarInfo?.Appointments.Where(a => a.EndDateTime.Date >= StartDate.Date).ToList() ?? new List<Appointment>();
            float line = baseFont.GetHeight(e.Graphics) + 2;
            DateTime? lastDay = null;
            while (next < items.Count && y + line * 2 <= bounds.Bottom - footerHeight)
            {
                var a = items[next];
                if (lastDay != a.StartDateTime.Date)
                {
                    lastDay = a.StartDateTime.Date;
                    using var bold = new Font(baseFont, FontStyle.Bold);
                    e.Graphics.DrawString(a.StartDateTime.ToString("D"), bold, Brushes.Black, bounds.Left, y);
                    y += line;
                }
                e.Graphics.DrawString((a.AllDayEvent ? string.Empty : a.StartDateTime.ToString("t") + " - " + a.EndDateTime.ToString("t") + "  ") + a.Subject, baseFont, Brushes.Black, bounds.Left + 12, y);
                y += line;
                next++;
            }
            var footerBrush = new SolidBrush(Footer.Appearance.ForeColor.IsEmpty ? Color.Black : Footer.Appearance.ForeColor);
            e.Graphics.DrawString(Footer.TextCenter, footerFont, footerBrush, new RectangleF(bounds.Left, bounds.Bottom - footerHeight + Footer.Margins.Top, bounds.Width, footerHeight), new StringFormat { Alignment = StringAlignment.Center });
            footerBrush.Dispose();
            e.HasMorePages = next < items.Count;
        }
    }
}
