using System.Linq;

public static partial class DelimitedRecords
{
    // A field that is neither a date nor a sex is a name when it holds a letter.
    private static bool LooksLikeName(string value) => !string.IsNullOrWhiteSpace(value) && value.Any(char.IsLetter);
}
