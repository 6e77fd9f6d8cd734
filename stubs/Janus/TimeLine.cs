// Stand-in for Janus.Windows.TimeLine (TimeLine, its items, fields, groups and print document): draws the data source's rows as bars on a time axis.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Janus.Windows.TimeLine
{
    public enum TimescaleTiers { OneTier = 1, TwoTiers = 2, ThreeTiers = 3 }
    public enum TimeLineInterval { Minutes, Hours, Days, Weeks, Months, Years }
    public enum TimeLineArea { Nothing, Grid, Timescale, GroupRow }
    public enum ItemLayoutMode { Stacked, Overlapped }
    public enum TimeFormat { Default, HoursMinutes }
    public enum GridLines { None, Both }
    public enum GridLineStyle { Solid, Dotted }
    public enum TriState { Empty, False, True }
    public enum DataMemberMapping { None, Text }
    public enum FormatMode { Default, InlineAndRows }
    public enum FieldCompareTarget { Value, None }

    public class TimeLineFormatStyle
    {
        public Color BackColor { get; set; } = Color.Empty;
        public Color ForeColor { get; set; } = Color.Empty;
        public TriState FontBold { get; set; }
    }

    public class TimeLineField
    {
        public TimeLineField(string dataMember) { DataMember = dataMember; Key = dataMember; }
        public string DataMember { get; }
        public string Key { get; set; }
        public DataMemberMapping DataMemberMapping { get; set; }
        public FormatMode DefaultGroupFormatMode { get; set; }
        public FieldCompareTarget CompareTarget { get; set; }
        /// <summary>Orders the groups of this field (on their values).</summary>
        public IComparer GroupComparer { get; set; }
    }

    public class TimeLineGroup
    {
        public TimeLineGroup(TimeLineField field) { Field = field; }
        public TimeLineField Field { get; }
        public string Key { get; set; }
    }

    public class TimeLineGroupRow
    {
        public TimeLineGroup Group { get; internal set; }
        public object Value { get; internal set; }
        public TimeLineGroupRow ParentRow { get; internal set; }
        public string GroupCaption { get; set; }
        public Image Image { get; set; }
        public TimeLineFormatStyle FormatStyle { get; } = new TimeLineFormatStyle();
        internal List<TimeLineItem> Items { get; } = new List<TimeLineItem>();
        internal int Depth { get; set; }
        internal bool IsLeaf { get; set; }
    }

    public class TimeLineItem
    {
        internal TimeLineItem(TimeLine owner, object dataRow) { Owner = owner; DataRow = dataRow; }
        internal TimeLine Owner { get; }
        /// <summary>The value of the field with this key (or of the data member of that name) in the item's row.</summary>
        public object GetValue(string fieldKey)
        {
            var field = Owner.Fields.FirstOrDefault(f => f.Key == fieldKey);
            return TimeLine.ValueOf(DataRow, field?.DataMember ?? fieldKey);
        }
        /// <summary>The row of the data source (a DataRowView for tables).</summary>
        public object DataRow { get; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public string Text { get; set; } = string.Empty;
        public string ToolTipText { get; set; }
        public Image Image { get; set; }
        public bool Selected { get; set; }
        public TimeLineFormatStyle FormatStyle { get; } = new TimeLineFormatStyle();
        public TimeLineFormatStyle ItemBarFomatStyle { get; } = new TimeLineFormatStyle();
        internal Rectangle Bounds { get; set; }
    }

    public class FormattingGroupRowEventArgs : EventArgs
    {
        public FormattingGroupRowEventArgs(TimeLineGroupRow row) { GroupRow = row; }
        public TimeLineGroupRow GroupRow { get; }
    }
    public delegate void FormattingGroupRowEventHandler(object sender, FormattingGroupRowEventArgs e);

    public class TimescaleTier
    {
        internal TimescaleTier(TimeLineInterval interval, Action changed) { this.interval = interval; this.changed = changed; }
        private TimeLineInterval interval;
        private readonly Action changed;
        public TimeLineInterval Interval { get => interval; set { interval = value; changed(); } }
    }

    public class TimeLine : Control, ISupportInitialize
    {
        private const int HeaderTierHeight = 20, CaptionWidth = 160;
        private object dataSource;
        private readonly List<TimeLineGroupRow> groupRows = new List<TimeLineGroupRow>();
        private readonly ToolTip toolTip = new ToolTip();
        private TimeLineItem toolTipItem;
        private int scrollX, scrollY, initializing;
        private DateTime minDate = DateTime.Today, maxDate = DateTime.Today.AddDays(7);

        public TimeLine()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.Selectable, true);
            BackColor = SystemColors.Window;
            TopTier = new TimescaleTier(TimeLineInterval.Months, Changed);
            MiddleTier = new TimescaleTier(TimeLineInterval.Days, Changed);
            BottomTier = new TimescaleTier(TimeLineInterval.Hours, Changed);
            Fields = new FieldCollection(Changed);
            Groups = new GroupCollection(Changed);
        }

        public object DataSource { get => dataSource; set { dataSource = value; Changed(); } }
        public string StartTimeMember { get; set; }
        public string EndTimeMember { get; set; }
        public string TextMember { get; set; }
        public FieldCollection Fields { get; }
        public GroupCollection Groups { get; }
        public List<TimeLineItem> Items { get; } = new List<TimeLineItem>();
        public List<TimeLineItem> SelectedItems => Items.Where(i => i.Selected).ToList();
        public TimescaleTier TopTier { get; }
        public TimescaleTier MiddleTier { get; }
        public TimescaleTier BottomTier { get; }
        public TimescaleTiers TimescaleTiers { get; set; } = TimescaleTiers.TwoTiers;
        public TimeFormat TimeFormat { get; set; }
        public ItemLayoutMode ItemLayoutMode { get; set; }
        public GridLines GridLines { get; set; } = GridLines.Both;
        public GridLineStyle GridLineStyle { get; set; }
        public bool ShowWeekNumbers { get; set; }
        public int IntervalSize { get; set; } = 60;
        public int RowHeight { get; set; } = 20;
        public DateTimePicker DropDownCalendar { get; } = new DateTimePicker();
        public DateTime MinDate { get => minDate; set { minDate = value; Invalidate(); } }
        public DateTime MaxDate { get => maxDate; set { maxDate = value; Invalidate(); } }
        public event FormattingGroupRowEventHandler FormattingGroupRow;

        void ISupportInitialize.BeginInit() => initializing++;
        void ISupportInitialize.EndInit() { initializing--; Changed(); }

        public void ScrollLeft(int pixels) { scrollX = Math.Max(0, scrollX - pixels); Invalidate(); }
        public void ScrollRight(int pixels) { scrollX += pixels; Invalidate(); }
        public void ScrollUp(int rows) { scrollY = Math.Max(0, scrollY - rows * RowHeight); Invalidate(); }
        public void ScrollDown(int rows) { scrollY += rows * RowHeight; Invalidate(); }

        private int HeaderHeight => HeaderTierHeight * (int)TimescaleTiers;

        private void Changed()
        {
            if (initializing > 0) return;
            Items.Clear();
            groupRows.Clear();
            IEnumerable<object> rows = dataSource switch
            {
                DataTable t => t.DefaultView.Cast<object>(),
                DataView v => v.Cast<object>(),
                IEnumerable e => e.Cast<object>(),
                _ => Enumerable.Empty<object>()
            };
            foreach (var row in rows)
            {
                var item = new TimeLineItem(this, row)
                {
                    StartTime = ValueOf(row, StartTimeMember) is DateTime s ? s : DateTime.MinValue,
                    Text = ValueOf(row, TextMember)?.ToString() ?? string.Empty
                };
                item.EndTime = ValueOf(row, EndTimeMember) is DateTime end ? end : item.StartTime;
                Items.Add(item);
            }
            BuildGroups(null, Items, 0);
            foreach (var groupRow in groupRows) FormattingGroupRow?.Invoke(this, new FormattingGroupRowEventArgs(groupRow));
            Invalidate();
        }

        private void BuildGroups(TimeLineGroupRow parent, List<TimeLineItem> items, int depth)
        {
            if (depth >= Groups.Count)
            {
                if (parent != null) { parent.IsLeaf = true; parent.Items.AddRange(items); }
                else { var all = new TimeLineGroupRow { IsLeaf = true }; all.Items.AddRange(items); groupRows.Add(all); }
                return;
            }
            var group = Groups[depth];
            var values = items.GroupBy(i => ValueOf(i.DataRow, group.Field.DataMember)).ToList();
            if (group.Field.GroupComparer != null)
                values.Sort((a, b) => { try { return group.Field.GroupComparer.Compare(a.Key, b.Key); } catch (InvalidCastException) { return 0; } });
            foreach (var g in values)
            {
                var row = new TimeLineGroupRow { Group = group, Value = g.Key, ParentRow = parent, Depth = depth, GroupCaption = g.Key?.ToString() ?? string.Empty };
                groupRows.Add(row);
                BuildGroups(row, g.ToList(), depth + 1);
            }
        }

        internal static object ValueOf(object row, string member)
        {
            if (string.IsNullOrEmpty(member) || row == null) return null;
            if (row is DataRowView view) { var v = view.Row.Table.Columns.Contains(member) ? view[member] : null; return v is DBNull ? null : v; }
            return TypeDescriptor.GetProperties(row)[member]?.GetValue(row);
        }

        private double UnitsOf(TimeSpan span) => BottomTier.Interval switch
        {
            TimeLineInterval.Minutes => span.TotalMinutes,
            TimeLineInterval.Hours => span.TotalHours,
            TimeLineInterval.Days => span.TotalDays,
            TimeLineInterval.Weeks => span.TotalDays / 7,
            TimeLineInterval.Months => span.TotalDays / 30.44,
            _ => span.TotalDays / 365.25
        };

        private int XOf(DateTime time) => CaptionWidth - scrollX + (int)Math.Round(UnitsOf(time - minDate) * IntervalSize);

        private static DateTime Step(DateTime t, TimeLineInterval interval) => interval switch
        {
            TimeLineInterval.Minutes => t.AddMinutes(1),
            TimeLineInterval.Hours => t.AddHours(1),
            TimeLineInterval.Days => t.AddDays(1),
            TimeLineInterval.Weeks => t.AddDays(7),
            TimeLineInterval.Months => t.AddMonths(1),
            _ => t.AddYears(1)
        };

        private static DateTime Floor(DateTime t, TimeLineInterval interval) => interval switch
        {
            TimeLineInterval.Minutes => new DateTime(t.Year, t.Month, t.Day, t.Hour, t.Minute, 0),
            TimeLineInterval.Hours => new DateTime(t.Year, t.Month, t.Day, t.Hour, 0, 0),
            TimeLineInterval.Days or TimeLineInterval.Weeks => t.Date,
            TimeLineInterval.Months => new DateTime(t.Year, t.Month, 1),
            _ => new DateTime(t.Year, 1, 1)
        };

        private string Label(DateTime t, TimeLineInterval interval) => interval switch
        {
            TimeLineInterval.Minutes => t.ToString("HH:mm"),
            TimeLineInterval.Hours => TimeFormat == TimeFormat.HoursMinutes ? t.ToString("HH:mm") : t.ToString("HH"),
            TimeLineInterval.Days => t.ToString("d"),
            TimeLineInterval.Weeks => ShowWeekNumbers ? System.Globalization.ISOWeek.GetWeekOfYear(t).ToString() : t.ToString("d"),
            TimeLineInterval.Months => t.ToString("MMM yyyy"),
            _ => t.ToString("yyyy")
        };

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            var tiers = new[] { TopTier, MiddleTier, BottomTier }.Skip(3 - (int)TimescaleTiers).ToList();
            using var gridPen = new Pen(Color.LightGray) { DashStyle = GridLineStyle == GridLineStyle.Dotted ? System.Drawing.Drawing2D.DashStyle.Dot : System.Drawing.Drawing2D.DashStyle.Solid };
            // rows
            int y = HeaderHeight - scrollY;
            foreach (var row in groupRows)
            {
                int height = row.IsLeaf ? RowHeight * Math.Max(1, ItemLayoutMode == ItemLayoutMode.Stacked ? StackDepth(row.Items) : 1) : RowHeight;
                var caption = new Rectangle(0, y, CaptionWidth, height);
                if (!row.FormatStyle.BackColor.IsEmpty) using (var b = new SolidBrush(row.FormatStyle.BackColor)) g.FillRectangle(b, caption);
                int x = 4 + row.Depth * 12;
                if (row.Image != null) { g.DrawImage(row.Image, x, y + 2, Math.Min(16, row.Image.Width), Math.Min(16, row.Image.Height)); x += 18; }
                using (var font = row.FormatStyle.FontBold == TriState.True ? new Font(Font, FontStyle.Bold) : new Font(Font, FontStyle.Regular))
                    TextRenderer.DrawText(g, row.GroupCaption, font, new Rectangle(x, y, CaptionWidth - x, RowHeight), row.FormatStyle.ForeColor.IsEmpty ? ForeColor : row.FormatStyle.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                if (row.IsLeaf) DrawItems(g, row.Items, y);
                y += height;
                if (GridLines == GridLines.Both) g.DrawLine(gridPen, 0, y - 1, Width, y - 1);
            }
            // time scale
            g.FillRectangle(SystemBrushes.Control, 0, 0, Width, HeaderHeight);
            for (int i = 0; i < tiers.Count; i++)
            {
                var interval = tiers[i].Interval;
                int top = i * HeaderTierHeight;
                for (var t = Floor(minDate, interval); t < maxDate && XOf(t) < Width; t = Step(t, interval))
                {
                    int x0 = Math.Max(CaptionWidth, XOf(t)), x1 = XOf(Step(t, interval));
                    if (x1 < CaptionWidth) continue;
                    g.DrawLine(SystemPens.ControlDark, x0, top, x0, top + HeaderTierHeight);
                    TextRenderer.DrawText(g, Label(t, interval), Font, new Rectangle(x0 + 2, top, Math.Max(0, x1 - x0 - 2), HeaderTierHeight), SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                    if (i == tiers.Count - 1 && GridLines == GridLines.Both) g.DrawLine(gridPen, x0, HeaderHeight, x0, Height);
                }
                g.DrawLine(SystemPens.ControlDark, CaptionWidth, top + HeaderTierHeight - 1, Width, top + HeaderTierHeight - 1);
            }
            g.DrawLine(SystemPens.ControlDark, CaptionWidth - 1, 0, CaptionWidth - 1, Height);
        }

        private static int StackDepth(List<TimeLineItem> items)
        {
            var ends = new List<DateTime>();
            foreach (var item in items.OrderBy(i => i.StartTime))
            {
                int lane = ends.FindIndex(e => e <= item.StartTime);
                if (lane < 0) ends.Add(item.EndTime); else ends[lane] = item.EndTime;
            }
            return ends.Count;
        }

        private void DrawItems(Graphics g, List<TimeLineItem> items, int top)
        {
            var ends = new List<DateTime>();
            foreach (var item in items.OrderBy(i => i.StartTime))
            {
                int lane = 0;
                if (ItemLayoutMode == ItemLayoutMode.Stacked)
                {
                    lane = ends.FindIndex(e => e <= item.StartTime);
                    if (lane < 0) { ends.Add(item.EndTime); lane = ends.Count - 1; } else ends[lane] = item.EndTime;
                }
                int x0 = XOf(item.StartTime), x1 = Math.Max(x0 + Math.Max(RowHeight - 4, 8), XOf(item.EndTime));
                var r = new Rectangle(x0, top + lane * RowHeight + 2, x1 - x0, RowHeight - 4);
                item.Bounds = r;
                if (r.Right < CaptionWidth || r.Left > Width) continue;
                g.SetClip(new Rectangle(CaptionWidth, HeaderHeight, Width - CaptionWidth, Height - HeaderHeight));
                var back = !item.FormatStyle.BackColor.IsEmpty && item.FormatStyle.BackColor != Color.Transparent ? item.FormatStyle.BackColor : SystemColors.Info;
                using (var b = new SolidBrush(back)) g.FillRectangle(b, r);
                var bar = item.ItemBarFomatStyle.BackColor.IsEmpty ? SystemColors.Highlight : item.ItemBarFomatStyle.BackColor;
                using (var b = new SolidBrush(bar)) g.FillRectangle(b, r.X, r.Y, r.Width, 3);
                g.DrawRectangle(item.Selected ? SystemPens.Highlight : SystemPens.ControlDark, r);
                int tx = r.X + 2;
                if (item.Image != null) { int s = Math.Min(r.Height - 2, item.Image.Height); g.DrawImage(item.Image, tx, r.Y + 1, s * item.Image.Width / Math.Max(1, item.Image.Height), s); tx += s + 2; }
                using (var font = item.FormatStyle.FontBold == TriState.True ? new Font(Font, FontStyle.Bold) : new Font(Font, FontStyle.Regular))
                    TextRenderer.DrawText(g, item.Text, font, new Rectangle(tx, r.Y, Math.Max(0, r.Right - tx), r.Height), item.FormatStyle.ForeColor.IsEmpty ? ForeColor : item.FormatStyle.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                g.ResetClip();
            }
        }

        public TimeLineItem GetItemAt(Point location) => Items.LastOrDefault(i => i.Bounds.Contains(location) && location.X >= CaptionWidth && location.Y >= HeaderHeight);

        public TimeLineArea HitTest(int x, int y) => y < HeaderHeight ? TimeLineArea.Timescale : x < CaptionWidth ? TimeLineArea.GroupRow : TimeLineArea.Grid;

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            if (e.Button == MouseButtons.Left)
            {
                var hit = GetItemAt(e.Location);
                foreach (var item in Items) item.Selected = item == hit;
                Invalidate();
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            var item = GetItemAt(e.Location);
            if (item == toolTipItem) return;
            toolTipItem = item;
            toolTip.SetToolTip(this, item?.ToolTipText ?? item?.Text);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (e.Delta > 0) ScrollUp(1); else ScrollDown(1);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Left) ScrollLeft(IntervalSize);
            else if (e.KeyCode == Keys.Right) ScrollRight(IntervalSize);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) toolTip.Dispose();
            base.Dispose(disposing);
        }

        public class FieldCollection : Collection<TimeLineField>
        {
            private readonly Action changed;
            internal FieldCollection(Action changed) { this.changed = changed; }
            protected override void InsertItem(int index, TimeLineField item) { base.InsertItem(index, item); changed(); }
            protected override void ClearItems() { base.ClearItems(); changed(); }
        }

        public class GroupCollection : Collection<TimeLineGroup>
        {
            private readonly Action changed;
            internal GroupCollection(Action changed) { this.changed = changed; }
            protected override void InsertItem(int index, TimeLineGroup item) { base.InsertItem(index, item); changed(); }
            protected override void ClearItems() { base.ClearItems(); changed(); }
        }
    }

    /// <summary>Prints what the TimeLine shows.</summary>
    public class TimeLinePrintDocument : System.Drawing.Printing.PrintDocument
    {
        public TimeLine TimeLine { get; set; }

        protected override void OnPrintPage(System.Drawing.Printing.PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            if (TimeLine == null || TimeLine.Width <= 0 || TimeLine.Height <= 0) return;
            using var bitmap = new Bitmap(TimeLine.Width, TimeLine.Height);
            TimeLine.DrawToBitmap(bitmap, new Rectangle(Point.Empty, bitmap.Size));
            var bounds = e.MarginBounds;
            float scale = Math.Min(1f, Math.Min((float)bounds.Width / bitmap.Width, (float)bounds.Height / bitmap.Height));
            e.Graphics.DrawImage(bitmap, bounds.Left, bounds.Top, bitmap.Width * scale, bitmap.Height * scale);
            e.HasMorePages = false;
        }
    }
}
