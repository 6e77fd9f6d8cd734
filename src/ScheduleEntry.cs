/*
 * Loads recurring notices from SQLite into the static All list and expands them into dated
 * occurrences. LoadAll adds every row of one table to All without clearing it first, so each call
 * appends the full set again. GetOccurrences2 walks a range day by day and checks each given
 * entry's day, weekday, ordinal, month and year, where a negative field accepts any date.
 * FilterByTitle picks from All the entries for one subject. Each resulting ScheduleOccurrence
 * carries the matched date converted by AsLocal.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;

internal class ScheduleEntry : RecurrenceRule
{
    private string subject;
    private string notes;

    internal ScheduleEntry()
    {
    }

    internal string Subject { get => subject; set => subject = value; }
    internal string Notes { get => notes; set => notes = value; }

    /// <summary>
    /// All notifications loaded from the database for this application session.
    /// </summary>
    internal static readonly List<ScheduleEntry> All = new();

    /// <summary>
    /// Retrieve the notifications for this application session.
    /// </summary>
    internal static void LoadAll()
    {
        // Each row becomes one entry, with the recurrence fields falling back to 0. A DayOfMonth,
        // Month or Year of 0 never equals a real DateTime component, so such an entry never
        // matches in GetOccurrences2.
        All.AddRange(
            SqliteHelpers.EnumerateQuery<ScheduleEntry>(LegacyDataImporter.Connection,
            SqlBuilder<IJoinedQuery, IDefaultEntity>.Render(SqlFragments.AppendClause(SqliteHelpers.SelectAllColumns("*"), Strings.Lookup(""))),
            record => new ScheduleEntry
            {
                Id = LegacyDataImporter.ToIntOrDefault(record["ID"], 0),
                Name = record[Strings.Lookup("")].ToString()!,
                DayOfMonth = ValueConversions.ToIntFromNumeric(record[Strings.Lookup("")], 0),
                WeekdayNumber = ValueConversions.ToIntFromNumeric(record[Strings.Lookup("")], 0),
                Ordinal = ValueConversions.ToIntFromNumeric(record[Strings.Lookup("")], 0),
                Month = ValueConversions.ToIntFromNumeric(record[Strings.Lookup("")], 0),
                Year = ValueConversions.ToIntFromNumeric(record[Strings.Lookup("")], 0),
                Subject = record[Strings.Lookup("")].ToString()!,
                Notes = record[Strings.Lookup("")].ToString()!,
            },
            CommandBehavior.Default));
    }

    /// <summary>
    /// Extract all notices from the given Linq sequence into an array, starting from the given UTC start date <paramref name="start"/> to
    /// UTC end date <paramref name="end"/>.
    /// </summary>
    /// <param name="entries">Notifications to match against each day.</param>
    internal static ScheduleOccurrence[] GetOccurrences2(DateTime start, DateTime end, IEnumerable<ScheduleEntry> entries)
    {
        List<ScheduleOccurrence> result = new();
        // The day count ignores direction and any partial day. From 1 March 00:00 to 3 March 18:00
        // gives 2, so offsets 0 to 2 cover three dates. An end before start still walks forward
        // from start by the same count.
        TimeSpan range = end - start;
        int days = Math.Abs(range.Days);
        for (int offset = 0, last = days; offset <= last; offset++)
        {
            // Each date keeps the time of day and kind of start.
            DateTime date = start.AddDays(offset);

            foreach (ScheduleEntry entry in entries)
            {
                // Every field starts unmatched and is set when its rule accepts the date. A value
                // of -1 or less accepts any date.
                bool dayMatches = false;
                bool weekdayMatches = false;
                bool ordinalMatches = false;
                bool monthMatches = false;
                bool yearMatches = false;

                if (entry.DayOfMonth > -1)
                {
                    if (entry.DayOfMonth == date.Day)
                    {
                        dayMatches = true;
                    }
                }
                else
                {
                    dayMatches = true;
                }

                if (entry.WeekdayNumber > -1)
                {
                    if (entry.WeekdayNumber == DateTimeHelpers.WeekdayNumber(date.DayOfWeek, false))
                    {
                        weekdayMatches = true;
                    }
                }
                else
                {
                    weekdayMatches = true;
                }

                if (entry.Ordinal > -1)
                {
                    // Ordinal 0 means the last such weekday of the month and needs Weekday set,
                    // otherwise the entry never matches. Other ordinals are compared with the week
                    // of the month of the date.
                    if (entry.Ordinal == 0)
                    {
                        ordinalMatches = entry.Weekday.HasValue && DateTimeHelpers.IsLastWeekday(date, entry.Weekday.Value);
                    }
                    else if (entry.Ordinal == DateTimeHelpers.WeekOfMonth(date))
                    {
                        ordinalMatches = true;
                    }
                }
                else
                {
                    ordinalMatches = true;
                }

                if (entry.Month > -1)
                {
                    if (entry.Month == date.Month)
                    {
                        monthMatches = true;
                    }
                }
                else
                {
                    monthMatches = true;
                }

                if (entry.Year > -1)
                {
                    if (entry.Year == date.Year)
                    {
                        yearMatches = true;
                    }
                }
                else
                {
                    yearMatches = true;
                }

                // An entry is added once per matching date, so results come in date order and then
                // in the order of the given entries.
                if (dayMatches & weekdayMatches & ordinalMatches & monthMatches & yearMatches)
                {
                    result.Add(new ScheduleOccurrence(entry, date));
                }
            }
        }
        return result.ToArray();
    }

    /// <summary>
    /// Filter the static notification list for the given name.
    /// </summary>
    internal static IEnumerable<ScheduleEntry> FilterByTitle(string title)
    {
        // Entries whose Subject is "*" match every title. The query is deferred over All, so
        // entries added by a later LoadAll show up when the result is enumerated.
        return All.Where(entry => entry.Subject == title || entry.Subject == "*");
    }
}

/// <summary>
/// Container for the parsed <see cref="ScheduleEntry"/> notice and the display DateTime object.
/// </summary>
internal struct ScheduleOccurrence
{
    internal ScheduleEntry Entry;
    internal DateTime Date;

    internal ScheduleOccurrence(ScheduleEntry entry, DateTime date)
    {
        Entry = entry;
        // Date holds the AsLocal form of the matched day, not the value used during matching.
        Date = DateTimeHelpers.AsLocal(date);
    }
}
