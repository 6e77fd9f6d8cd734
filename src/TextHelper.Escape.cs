using System;
using System.Text;

public static partial class TextHelper
{
    /// <summary>
    /// Undoes backslash escapes of a folded-line value: <c>\n</c> (or <c>\N</c>) becomes <paramref name="newLine"/>,
    /// <c>\\</c>, <c>\,</c>, <c>\;</c>, <c>\:</c> and a backslash before any char of <paramref name="escaped"/> become that char;
    /// any other backslash stays as it is.
    /// </summary>
    public static string UnescapeValue(ReadOnlySpan<char> value, CharacterCode newLine, ReadOnlySpan<char> escaped)
    {
        var builder = new StringBuilder(value.Length);
        for (int i = 0; i < value.Length; i++)
        {
            char c = value[i];
            if (c != '\\' || i + 1 == value.Length)
            {
                builder.Append(c);
                continue;
            }
            char next = value[i + 1];
            if (next is 'n' or 'N')
                builder.Append(newLine == CharacterCode.None ? "\n" : Alphabets.ToSeparatorText(newLine));
            else if (next is '\\' or ',' or ';' or ':' || escaped.Contains(next))
                builder.Append(next);
            else
            {
                builder.Append(c);
                continue;
            }
            i++;
        }
        return builder.ToString();
    }
}
