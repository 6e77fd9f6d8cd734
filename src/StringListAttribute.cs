using System;

/// <summary>A list of strings tagged on an enum member (e.g. the MIME types of a <see cref="FileType"/>).</summary>
[AttributeUsage(AttributeTargets.Field)]
public sealed class StringListAttribute : Attribute
{
    /// <summary>Items given as one string, separated as <see cref="StringParser.Split"/> reads them.</summary>
    public StringListAttribute(string text) => Items = new StringList(text);

    public StringListAttribute(string[] items) => Items = new StringList(items);

    public StringList Items { get; }
}
