/// <summary>
/// How points of a trend are drawn, and which span a schedule view shows.
/// </summary>
public enum DisplayMode
{
    Standard,
    Dot,
    Square,
    Diamond,
    Decimal,
    Line,
    Column,
    Area,
    Days,
    Week,
    TwoWeeks,
    Month,
}
