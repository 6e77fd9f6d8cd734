/*
 * Turns a block of text into timeline entries. TextHelper.UnfoldLines splits the text into lines,
 * and SplitRecords groups the lines that sit between two marker lines into records. ParseItems
 * then scans each record for prefixed fields: N: and Na: for the name, L: for the date, I: for the
 * type, Ib: for the note and A: for binary data. TryParseDate converts the date field and
 * DecodeBinary converts the binary field. A record becomes an entry only when it has a non-blank
 * name and a date that parsed; every other record is dropped without an error.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

public static class EntryParser
{
    public static IReadOnlyList<TimelineEntry> ParseItems(string? text)
    {
        List<TimelineEntry> list = new List<TimelineEntry>();
        foreach (List<string> record in SplitRecords(TextHelper.UnfoldLines(text)))
        {
            string? givenName = null;
            string? familyName = null;
            DateTime? dateTime = null;
            string? note = null;
            string? gender = null;
            byte[]? data = null;
            foreach (string line in record)
            {
                // Prefixes match case-insensitively. In an N: line the text before the first ';'
                // is the family name and the text after it is the given name, so "N:Smith;John"
                // gives family "Smith" and given "John"; a missing part becomes null.
                if (line.StartsWith("N:", StringComparison.OrdinalIgnoreCase))
                {
                    string[] parts = line.Substring(2).Split(';');
                    familyName = parts.ElementAtOrDefault(0);
                    givenName = parts.ElementAtOrDefault(1);
                }
                else if (line.StartsWith("Na:", StringComparison.OrdinalIgnoreCase))
                {
                    // Na: only fills in the name when no N: line has been seen yet, and a later N:
                    // line overwrites it, so N: wins regardless of order. An "N:" line with no
                    // text still sets familyName to an empty string, which blocks a later Na:
                    // line.
                    if (givenName == null && familyName == null)
                    {
                        givenName = line.Substring(3);
                    }
                }
                else if (line.StartsWith("L:", StringComparison.OrdinalIgnoreCase))
                {
                    // The date is the text after the first colon. A value that fails to parse
                    // leaves any earlier date in place, so the last L: line that parses wins.
                    if (TryParseDate(line.Split(':', 2).Last(), out var parsed))
                    {
                        dateTime = parsed;
                    }
                }
                else if (line.StartsWith("I:", StringComparison.OrdinalIgnoreCase))
                {
                    gender = line.Substring(2);
                }
                else if (line.StartsWith("Ib:", StringComparison.OrdinalIgnoreCase))
                {
                    ReadOnlySpan<char> span = line.AsSpan();
                    note = TextHelper.UnescapeValue(span.Slice(3), CharacterCode.CrLf, default(ReadOnlySpan<char>));
                }
                else if (line.StartsWith("A:", StringComparison.OrdinalIgnoreCase))
                {
                    // The whole line, prefix included, goes to DecodeBinary, which strips
                    // everything up to its own separators.
                    data = DecodeBinary(line);
                }
            }

            if (!string.IsNullOrWhiteSpace(givenName) || !string.IsNullOrWhiteSpace(familyName))
            {
                if (dateTime.HasValue)
                {
                    // A missing I: line leaves gender null, whose span is empty, so the type comes
                    // out as Unknown.
                    ReadOnlySpan<char> trimmed = CoreUtilities.SetAndReturn(gender.AsSpan().Trim(), out ReadOnlySpan<char> first);

                    // Only uppercase 'M' and 'F' map to Male and Female; a lowercase letter or any
                    // other first character gives Unknown.
                    AppointmentType type = trimmed.IsEmpty ? AppointmentType.Unknown : first[0] switch
                    {
                        'M' => AppointmentType.Male,
                        'F' => AppointmentType.Female,
                        _ => AppointmentType.Unknown
                    };

                    // A null part concatenates as empty, so "N:Smith" alone gives the name "
                    // Smith" with a leading space.
                    list.Add(new TimelineEntry(StringExtensions.NullIfBlank(givenName + " " + familyName), dateTime.Value, type, StringExtensions.NullIfBlank(note), data));
                }
            }
        }

        return list;
    }

    /// <summary>
    /// The first marker line starts a record by discarding what has been collected, and the second
    /// marker line ends it. A copy is yielded because current is cleared and reused. Lines after
    /// the last closing marker are never yielded. Lines that come before any opening marker are
    /// kept if a closing marker follows without an opening one.
    /// </summary>
    private static IEnumerable<List<string>> SplitRecords(IEnumerable<string> lines)
    {
        List<string> current = new List<string>();
        foreach (string line in lines)
        {
            if (line.Equals("合作格式1", StringComparison.OrdinalIgnoreCase))
            {
                current.Clear();
            }
            else if (line.Equals("合作格式2", StringComparison.OrdinalIgnoreCase))
            {
                yield return new List<string>(current);
                current.Clear();
            }
            else
            {
                current.Add(line);
            }
        }
    }

    /// <summary>
    /// Formats are tried exactly, in array order, with the invariant culture. The UTC styles give a
    /// Utc-kind DateTime without shifting the clock time. For "01052020" the yyyyMMdd reading fails
    /// on month 20, so ddMMyyyy gives 1 May 2020; "2020/1/5" matches yyyy/M/d and gives 5 January.
    /// </summary>
    private static bool TryParseDate(string value, out DateTime date)
    {
        string[] formats = new string[6]
        {
            "yyyy/M/d",
            "d/M/yyyy",
            "yyyy-M-d",
            "d-M-yyyy",
            "yyyyMMdd",
            "ddMMyyyy"
        };

        return DateTime.TryParseExact(value, formats, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out date);
    }

    /// <summary>
    /// Returns null for blank input, for input without a colon, and for a payload that is not valid
    /// Base64.
    /// </summary>
    private static byte[]? DecodeBinary(string? value)
    {
        if (StringExtensions.IsBlank(value))
        {
            return null;
        }
        int separator = value!.IndexOf(':');
        if (separator < 0)
        {
            return null;
        }
        string header = value.Substring(0, separator);
        // The payload is cut after its last comma, or failing that after its last colon, so
        // "A:data:image/png;base64,iVBO" keeps only "iVBO".
        string payload = value.Substring(separator + 1).Trim();
        int comma = payload.LastIndexOf(',');
        if (comma >= 0)
        {
            payload = payload.Substring(comma + 1).Trim();
        }
        else
        {
            int colon = payload.LastIndexOf(':');
            if (colon >= 0)
            {
                payload = payload.Substring(colon + 1).Trim();
            }
        }

        // A header (the text before the first colon) that contains "hex" in any case sends the
        // payload through quoted-printable decoding instead of Base64.
        if (header.Contains("hex", StringComparison.OrdinalIgnoreCase))
        {
            return TextEncodingHelper.DecodeQuotedPrintable(payload);
        }

        try
        {
            return Convert.FromBase64String(payload);
        }
        catch
        {
            return null;
        }
    }
}
