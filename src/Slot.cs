public enum Slot
{
    Slot0 = 0,
    Time = Slot0, // inferred: the trend settings' initial scale, default(Slot)
    Slot1 = 1,
    Slot2 = 2,
}
