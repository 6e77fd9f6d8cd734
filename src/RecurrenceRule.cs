/*
 * Describes a calendar pattern as day of month, weekday number, ordinal, month and year, where -1
 * in a field means that field is not tested. LoadFromDatabase appends rows from a SQLite query to
 * the static rules list, and GetOccurrences walks every day of a range, tests each candidate rule
 * and groups the matching dates into one Occurrence per rule.
 */
using System;
using System.Collections.Generic;
using System.Data;

internal class RecurrenceRule
{
    internal RecurrenceRule()
    {
    }

    internal RecurrenceRule(int id, string name, int dayOfMonth, int weekdayNumber, int ordinal, int month, int year)
    {
        Id = id;
        Name = name;
        DayOfMonth = dayOfMonth;
        WeekdayNumber = weekdayNumber;
        Ordinal = ordinal;
        Month = month;
        Year = year;
    }

    /// <summary>
    /// Shared by the whole program and only ever added to in this class.
    /// </summary>
    internal static readonly List<RecurrenceRule> rules = new List<RecurrenceRule>();

    private int id = -1;

    internal int Id
    {
        get => id;
        set => id = value;
    }

    private string name = Strings.Lookup("");

    internal string Name
    {
        get => name;
        set => name = value;
    }

    /// <summary>
    /// Day of month and month default to 1, so a rule made with the parameterless constructor tests
    /// both unless they are set to -1.
    /// </summary>
    private int dayOfMonth = 1;

    internal int DayOfMonth
    {
        get => dayOfMonth;
        set => dayOfMonth = value;
    }

    private int weekdayNumber = -1;

    internal int WeekdayNumber
    {
        get => weekdayNumber;
        set => weekdayNumber = value;
    }

    /// <summary>
    /// Maps WeekdayNumber 1 to 6 onto the DayOfWeek value of the same number (1 is Monday) and 7
    /// onto Sunday; any other number, including the -1 default, gives null.
    /// </summary>
    internal DayOfWeek? Weekday
    {
        get
        {
            int number = WeekdayNumber;
            bool isValid = number > 0 && number <= 7;
            DayOfWeek? result;
            if (isValid)
            {
                result = new DayOfWeek?((DayOfWeek)((WeekdayNumber == 7) ? 0 : WeekdayNumber));
            }
            else
            {
                result = default(DayOfWeek?);
            }
            return result;
        }
    }

    private int ordinal = -1;

    internal int Ordinal
    {
        get => ordinal;
        set => ordinal = value;
    }

    private int month = 1;

    internal int Month
    {
        get => month;
        set => month = value;
    }

    private int year = -1;

    internal int Year
    {
        get => year;
        set => year = value;
    }

    /// <summary>
    /// The first field in the order weekday, ordinal, month that is not -1 decides the unit; since
    /// Month defaults to 1, a fresh rule reports Year, and Zero needs all three at -1.
    /// </summary>
    internal DurationUnit Period
    {
        get
        {
            bool hasWeekday = WeekdayNumber != -1;
            DurationUnit result;
            if (hasWeekday)
            {
                result = DurationUnit.Week;
            }
            else
            {
                bool hasOrdinal = Ordinal != -1;
                if (hasOrdinal)
                {
                    result = DurationUnit.Month;
                }
                else
                {
                    bool hasMonth = Month != -1;
                    if (hasMonth)
                    {
                        result = DurationUnit.Year;
                    }
                    else
                    {
                        result = DurationUnit.Zero;
                    }
                }
            }
            return result;
        }
    }

    /// <summary>
    /// Rows are added to whatever rules already holds, so a second call duplicates them; duplicates
    /// sharing Name and Id are merged into one Occurrence by GetOccurrences, each date then
    /// recorded once per duplicate.
    /// </summary>
    internal static void LoadFromDatabase()
    {
        RecurrenceRule.rules.AddRange(SqliteHelpers.EnumerateQuery<RecurrenceRule>(LegacyDataImporter.Connection, SqlBuilder<IJoinedQuery, IDefaultEntity>.Render(SqlFragments.AppendClause<ColumnList, IDefaultEntity>(SqliteHelpers.SelectAllColumns("*"), Strings.Lookup(""))), delegate(IDataRecord record)
        {
            RecurrenceRule rule = new RecurrenceRule();
            rule.Id = LegacyDataImporter.ToIntOrDefault(record["ID"], 0);
            rule.Name = record[Strings.Lookup("")].ToString();
            rule.DayOfMonth = ValueConversions.ToIntFromNumeric(record[Strings.Lookup("")], 0);
            rule.WeekdayNumber = ValueConversions.ToIntFromNumeric(record[Strings.Lookup("")], 0);
            rule.Ordinal = ValueConversions.ToIntFromNumeric(record[Strings.Lookup("")], 0);
            rule.Month = ValueConversions.ToIntFromNumeric(record[Strings.Lookup("")], 0);
            rule.Year = ValueConversions.ToIntFromNumeric(record[Strings.Lookup("")], 0);
            return rule;
        }, CommandBehavior.Default));
    }

    internal static List<Occurrence> GetOccurrences(DateTime from, DateTime to, IEnumerable<RecurrenceRule> candidates)
    {
        List<Occurrence> list = new List<Occurrence>();
        // Only whole days of the absolute difference count and the walk always moves forward from
        // from: midnight of day D to noon of day D+2 gives Days 2 and visits D, D+1 and D+2, and a
        // to earlier than from still steps forward by the same count.
        TimeSpan timeSpan = to - from;
        int days = Math.Abs(timeSpan.Days);
        int first = 0;
        int last = days;
        for (int i = first; i <= last; i++)
        {
            DateTime dateTime = from.AddDays((double)i);
            foreach (RecurrenceRule rule in candidates)
            {
                bool dayMatches = false;
                bool weekdayMatches = false;
                bool ordinalMatches = false;
                bool monthMatches = false;
                bool yearMatches = false;
                // Each of the five checks passes when its field is -1 or lower, and otherwise only
                // when the field equals the matching part of the date.
                bool hasDay = rule.DayOfMonth > -1;
                if (hasDay)
                {
                    bool sameDay = rule.DayOfMonth == dateTime.Day;
                    if (sameDay)
                    {
                        dayMatches = true;
                    }
                }
                else
                {
                    dayMatches = true;
                }
                bool hasWeekday = rule.WeekdayNumber > -1;
                if (hasWeekday)
                {
                    bool sameWeekday = rule.WeekdayNumber == DateTimeHelpers.WeekdayNumber(dateTime.DayOfWeek, false);
                    if (sameWeekday)
                    {
                        weekdayMatches = true;
                    }
                }
                else
                {
                    weekdayMatches = true;
                }
                bool hasOrdinal = rule.Ordinal > -1;
                if (hasOrdinal)
                {
                    // Ordinal 0 means the last such weekday of the month and needs WeekdayNumber 1
                    // to 7 so that Weekday has a value; without it this check fails. Other
                    // ordinals are compared with DateTimeHelpers.WeekOfMonth.
                    bool isLast = rule.Ordinal == 0;
                    if (isLast)
                    {
                        ordinalMatches = rule.Weekday.HasValue && DateTimeHelpers.IsLastWeekday(dateTime, rule.Weekday.Value);
                    }
                    else
                    {
                        bool sameWeek = rule.Ordinal == DateTimeHelpers.WeekOfMonth(dateTime);
                        if (sameWeek)
                        {
                            ordinalMatches = true;
                        }
                    }
                }
                else
                {
                    ordinalMatches = true;
                }
                bool hasMonth = rule.Month > -1;
                if (hasMonth)
                {
                    bool sameMonth = rule.Month == dateTime.Month;
                    if (sameMonth)
                    {
                        monthMatches = true;
                    }
                }
                else
                {
                    monthMatches = true;
                }
                bool hasYear = rule.Year > -1;
                if (hasYear)
                {
                    bool sameYear = rule.Year == dateTime.Year;
                    if (sameYear)
                    {
                        yearMatches = true;
                    }
                }
                else
                {
                    yearMatches = true;
                }
                // Example: DayOfMonth 25, Month 12 and the other fields -1 match each day 25 of
                // month 12 in the range, in any year.
                bool matches = dayMatches & weekdayMatches & ordinalMatches & monthMatches & yearMatches;
                if (matches)
                {
                    // A probe Occurrence is built for each match; because equality uses only Name
                    // and Id, Contains and IndexOf find an earlier entry for the same rule and the
                    // date is appended there, so the list keeps one entry per rule in first-match
                    // order with its dates ascending.
                    Occurrence occurrence = new Occurrence(rule, new List<DateTime>());
                    occurrence.Dates.Add(dateTime);
                    bool isNew = !list.Contains(occurrence);
                    if (isNew)
                    {
                        list.Add(occurrence);
                    }
                    else
                    {
                        list[list.IndexOf(occurrence)].Dates.Add(dateTime);
                    }
                }
            }
        }
        return list;
    }
}
