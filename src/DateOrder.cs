/// <summary>
/// The order of the year, month and day parts in a date format.
/// </summary>
public enum DateOrder
{
    YearMonthDay = 0,
    DayMonthYear = 1,
    MonthDayYear = 2,
    YearDayMonth = 3,
    DayYearMonth = 4,
    MonthYearDay = 5,
}
