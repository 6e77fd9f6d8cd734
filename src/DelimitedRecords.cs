/*
 * Parses delimited text into TimelineEntry values lazily, one for each line that holds a date that
 * can be parsed. Each line picks its own delimiter, and its fields are then sorted by first match
 * into date, sex and name, with the first field to match each kind winning. Lines with no date are
 * skipped, and a missing sex becomes Unknown.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

public static partial class DelimitedRecords
{
    private static readonly char[] Delimiters = ['\t', ',', ';', '|'];

    /// <summary>
    /// Because this is an iterator, nothing is read until enumeration starts. The reader is
    /// disposed when enumeration ends.
    /// </summary>
    public static IEnumerable<TimelineEntry> ReadRecords(string text, string dateFormat = null)
    {
        using StringReader reader = new StringReader(text);
        string line;
        while ((line = reader.ReadLine()) != null)
        {
            if (string.IsNullOrWhiteSpace(line)) continue;
            // With "Ann Lee,1990-05-01;f", the comma is checked before the semicolon, so the
            // fields are "Ann Lee" and "1990-05-01;f".
            char delimiter = DetectDelimiter(line);
            string[] fields = line.Split(delimiter, StringSplitOptions.TrimEntries);
            string name = null, sex = null;
            DateTime? date = null;
            foreach (string field in fields)
            { 
                // A field that parses as a date is taken as the date before the sex or name checks
                // run. Once a date is found, later date-like fields go on to those checks.
                if (!date.HasValue && TryParseDate(field, dateFormat, out var parsed)) // date
                {
                    date = parsed;     
                }
                else if (sex == null && TryParseSex(field, out _)) // sex
                {
                    sex = field;
                }
                else if (name == null && LooksLikeName(field)) // name
                {
                    name = field;
                }
            }
            if (!date.HasValue) continue;
            SplitName(name, out string firstName, out string lastName);
            // A null sex makes TryParseSex return false, which gives Unknown.
            AppointmentType type = TryParseSex(sex, out var parsedType) ? parsedType : AppointmentType.Unknown;
            // Null name parts concatenate as empty strings, so a one-word name ends with a
            // trailing space and a missing name becomes " ".
            yield return new TimelineEntry(firstName + " " + lastName, date.Value, type, null, null);
        }
    }

    /// <summary>
    /// Takes the first delimiter in array order that appears in the line, not the most frequent
    /// one.
    /// </summary>
    private static char DetectDelimiter(string line)
    {
        foreach (char delimiter in Delimiters)
        { 
            if (line.Contains(delimiter)) return delimiter; 
        }

        // With no delimiter present, splitting on a comma leaves the whole line as a single field.
        return ',';
    }

    /// <summary>
    /// An explicit format is tried exactly, first with the invariant culture and then the current
    /// one, before falling back to general parsing. AssumeLocal marks results with no zone as local
    /// time.
    /// </summary>
    private static bool TryParseDate(string value, string format, out DateTime result)
    {
        DateTimeStyles style = DateTimeStyles.AllowWhiteSpaces | DateTimeStyles.AssumeLocal;
        if (!string.IsNullOrEmpty(format))
        {
            if (DateTime.TryParseExact(value, format, CultureInfo.InvariantCulture, style, out result)) return true;
            if (DateTime.TryParseExact(value, format, CultureInfo.CurrentCulture, style, out result)) return true;
        }
        if (DateTime.TryParse(value, CultureInfo.InvariantCulture, style, out result)) return true;
        if (DateTime.TryParse(value, CultureInfo.CurrentCulture, style, out result)) return true;
        return false;
    }

    private static bool TryParseSex(string value, out AppointmentType result)
    {
        result = AppointmentType.Unknown;

        if (string.IsNullOrWhiteSpace(value)) { return false; }

        // Trimming and lowercasing make the match ignore case and surrounding spaces.
        string c = value.Trim().ToLowerInvariant();

        if (c == "m" || c == Strings.Lookup(""))
        {
            result = AppointmentType.Male;
            return true;
        }

        if (c == "f" || c == Strings.Lookup(""))
        {
            result = AppointmentType.Female;
            return true;
        }

        return false;
    }

    /// <summary>
    /// Middle words are dropped, so "Mary Ann Smith" gives "Mary" and "Smith".
    /// </summary>
    private static void SplitName(string value, out string firstName, out string lastName)
    {
        firstName = lastName = null;
        if (string.IsNullOrWhiteSpace(value)) return;
        var parts = value.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (parts.Length == 1) { firstName = parts[0]; return; }
        firstName = parts[0];
        lastName = parts[^1];
    }
}
