using System;

/// <summary>
/// Display metadata of an enum member: names, symbol, group, prefix and language; several per member, told apart by <see cref="Key"/>.
/// </summary>
[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
public sealed class BorderAttribute : Attribute
{
    public enum Alignment
    {
        None,
        Start,
        End,
    }

    public BorderAttribute() : this("", "", "", '\u200B', "", "", "", default) { }

    public BorderAttribute(string name, char symbol, ByteKind language) : this(name, "", "", symbol, "", "", "", language) { }

    public BorderAttribute(string name, string shortName, char symbol, ByteKind language) : this(name, "", shortName, symbol, "", "", "", language) { }

    public BorderAttribute(string name, string displayName, string shortName, char symbol, string description, string groupName, string prefix, ByteKind language)
    {
        Name = name ?? "";
        this.displayName = displayName ?? "";
        this.shortName = shortName ?? "";
        akvq = symbol;
        Description = description ?? "";
        GroupName = groupName ?? "";
        Prefix = prefix ?? "";
        Language = language;
    }

    private readonly string displayName;
    private readonly string shortName;

    public string Name { get; }

    /// <summary>Display name, or <see cref="Name"/> when none is given.</summary>
    public string DisplayName => displayName.Length != 0 ? displayName : Name;

    /// <summary>Short name (unit symbol, abbreviation), or <see cref="Name"/> when none is given.</summary>
    public string ShortName => shortName.Length != 0 ? shortName : Name;

    /// <summary>Symbol character of the member.</summary>
    public char akvq { get; }

    public string Description { get; set; }

    public string GroupName { get; }

    public string Prefix { get; }

    public ByteKind Language { get; }

    public string Alias { get; set; } = "";

    public string Key { get; set; } = "";

    public string Label { get; set; } = "";

    public string Text { get; set; } = "";

    public string Caption { get; set; } = "";

    public string Extra { get; set; } = "";

    public int Order { get; set; }
}
