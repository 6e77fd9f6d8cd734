/*
 * Builds an edit mask from the chosen date and time parts, joining date parts with "-", time parts
 * with ":" and the two groups with a space.
 */
using System.Collections.Generic;

static partial class DateTimeHelper
{
    /// <summary>The input mask of a date/time editor for the given parts ("yyyy-mm-dd hh:mm:ss.fff"); localized: with the culture's separators ({LOC}).</summary>
    internal static string GetEditMask(AccessFlags2 parts, bool localized)
    {
        List<string> date = new List<string>();
        if ((parts & AccessFlags2.Year) != 0) date.Add("yyyy");
        if ((parts & AccessFlags2.Month) != 0) date.Add("mm");
        if ((parts & AccessFlags2.Day) != 0) date.Add("dd");
        List<string> time = new List<string>();
        if ((parts & AccessFlags2.Hour) != 0) time.Add("hh");
        if ((parts & AccessFlags2.Minute) != 0) time.Add("mm");
        if ((parts & AccessFlags2.Second) != 0) time.Add("ss");
        string mask = string.Join("-", date);
        if (time.Count > 0)
            mask = (mask.Length > 0 ? mask + " " : "") + string.Join(":", time);
        // Milliseconds need a time part: Year|Day|Millisecond gives "yyyy-dd", while
        // Hour|Minute|Millisecond gives "hh:mm.fff".
        if ((parts & AccessFlags2.Millisecond) != 0 && time.Count > 0)
            mask += ".fff";
        // A localized mask differs here only by the "{LOC}" prefix.
        return localized ? "{LOC}" + mask : mask;
    }
}
