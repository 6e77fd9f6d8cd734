/// <summary>
/// Per-series record where HoverInfo keeps the last bitmap indexes, with -1 meaning none recorded
/// yet.
/// </summary>
internal class SeriesTag
{
    internal LinkKey Link;
    internal bool IsStacked;
    internal sbyte PrimaryState = -1;
    internal sbyte SecondaryState = -1;
}
