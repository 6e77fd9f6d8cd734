/// <summary>
/// Access to the program's stored strings. The text is kept as given: nothing is decoded here.
/// </summary>
public static class Strings
{
    public static string Lookup(string text) => text;
}
