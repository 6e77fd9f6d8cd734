public enum Slot
{
    Slot0 = 0,
    Time = Slot0, // inferred: the trend settings' initial scale, default(Slot)
    Bar = Slot0, // inferred: DateRangeChart's default scale/tip style, the trend settings' initial one (Time)
    Slot1 = 1,
    Slot2 = 2,
    First = Slot0, // the trend scale buttons (MainForm.6: first, second, third scale), in order
    Second = Slot1,
    Third = Slot2,
    Primary = First, // the same buttons as MainForm.4 names them
    Secondary = Second,
    Both = Third,
    // what a value shows (the trend views' item display: TimelineView's cases, SchedulePanel's columns, the value tips)
    IMAGE = Slot0, // the value's icon only
    TEXT = Slot1, // the value's text (no icon in a value tip)
    FULL = Slot2, // icon and text (SchedulePanel's normal mode, the last scale button)
    Reduced = IMAGE,
    Compact = TEXT,
    Full = FULL,
    Tip = FULL, // the tips of the grids and the chart points show icon and text
    Right = FULL,
    Below = FULL,
}
