using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Line wrapping and folded-line text.
/// </summary>
public static partial class TextHelper
{
    /// <summary>Breaks <paramref name="text"/> at <paramref name="breakChar"/> into lines of at most <paramref name="width"/> characters (a longer word keeps its own line); the lines after the first repeat the text's indentation up to its first break character.</summary>
    public static string WrapText(string text, int width, char breakChar)
    {
        if (string.IsNullOrEmpty(text) || text.Length <= width)
            return text ?? "";
        int firstBreak = text.IndexOf(breakChar);
        string indent = firstBreak > 0 ? text[..(firstBreak + 1)] : "";
        var builder = new StringBuilder();
        var line = new StringBuilder();
        foreach (string word in (firstBreak > 0 ? text[(firstBreak + 1)..] : text).Split(breakChar))
        {
            if (line.Length > indent.Length && line.Length + 1 + word.Length > width)
            {
                builder.AppendLine(line.ToString());
                line.Clear();
            }
            if (line.Length == 0)
                line.Append(indent);
            else if (line.Length > indent.Length)
                line.Append(breakChar);
            line.Append(word);
        }
        return builder.Append(line).ToString();
    }

    /// <summary>The lines of <paramref name="text"/>, a line that starts with a space or tab joined to the one before (without that character).</summary>
    public static IEnumerable<string> UnfoldLines(string text)
    {
        if (string.IsNullOrEmpty(text))
            yield break;
        StringBuilder current = null;
        foreach (string line in text.Split('\n'))
        {
            string l = line.TrimEnd('\r');
            if (current is not null && l.Length > 0 && (l[0] == ' ' || l[0] == '\t'))
            {
                current.Append(l, 1, l.Length - 1);
                continue;
            }
            if (current is not null)
                yield return current.ToString();
            current = new StringBuilder(l);
        }
        if (current is not null)
            yield return current.ToString();
    }
}
