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
}
