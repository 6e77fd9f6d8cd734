using System;

public static partial class Alphabets
{
    /// <summary>Whether the separator is a pair of chars (CrLf) rather than one.</summary>
    public static bool IsTwoCharSeparator(CharacterCode code) => code == CharacterCode.CrLf;

    /// <summary>The separator as one char.</summary>
    public static char ToSeparatorChar(CharacterCode code) => code switch
    {
        CharacterCode.Tab => '\t',
        CharacterCode.Lf => '\n',
        CharacterCode.Cr => '\r',
        _ => throw new ArgumentOutOfRangeException(nameof(code)),
    };

    /// <summary>The separator as text.</summary>
    public static string ToSeparatorText(CharacterCode code) => code == CharacterCode.CrLf ? "\r\n" : ToSeparatorChar(code).ToString();
}
