public enum ResultCode : byte
{
    Success = 0,
    Warning = 1,
    Pending = 2,
    Partial = 4,
    Complete = 4,
    Skipped = 3,
    Failed = 6,
    Cancelled = 8,
    TimedOut = 10,
    Unknown = 15,
}
