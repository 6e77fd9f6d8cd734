/// <summary>
/// Holds strings taken from an array or from text split by StringParser.Split.
/// </summary>
public sealed class StringList : StringListBase<string> {
    public StringList(string text) : base(StringParser.Split(text)) { }

    public StringList(string[] items) : base(items) { }
}
