public enum Slot
{
    Slot0 = 0,
    Slot1 = 1,
    Slot2 = 2,
}
