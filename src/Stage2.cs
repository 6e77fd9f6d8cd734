internal enum Stage2 : int
{
    Value = 0,
    Moment = 1,
    Activity = 2,
    Quartet = 3,
    Curve = 4,
    // The kinds of a measurement cell under the other names their callers use.
    TimeSlot = Moment,
    Grouped = Quartet,
    Measurement = Quartet,
}
