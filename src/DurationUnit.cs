/// <summary>
/// Time spans measured in milliseconds, stored as long so the largest units fit. Each larger unit
/// is a whole multiple of Day, which is 86,400,000 ms. Month counts 30 days and Year counts 365
/// days, so Decade, Century and Millennium are 10, 100 and 1000 of those years.
/// </summary>
public enum DurationUnit : long
{
    [Border]
    Zero = 0L,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Millisecond = 1L,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Second = 1000L,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Minute = 60000L,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Hour = 3600000L,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Day = 86400000L,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Week = 604800000L,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Month = 2592000000L,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Year = 31536000000L,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Decade = 315360000000L,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Century = 3153600000000L,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Millennium = 31536000000000L,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    AverageYear = 31556952000L,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    LunarMonth = 2551442876L,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    MaxValue = 9223372036854775807L,
}
