using System;
using System.Drawing;

/// <summary>
/// A font family given by name; the default one has no name and stands for the system's font.
/// </summary>
public readonly struct FontDescriptor : IEquatable<FontDescriptor>
{
    public static readonly FontDescriptor Default = default;

    private readonly string name;

    private FontDescriptor(string name) => this.name = string.IsNullOrWhiteSpace(name) ? null : name.Trim();

    /// <summary>The system's user-interface font.</summary>
    public static FontDescriptor SystemUI => FromName(SystemFonts.MessageBoxFont?.FontFamily.Name);

    /// <summary>The system's monospaced font.</summary>
    public static FontDescriptor SystemMonospace => FromName(MonospaceName());

    /// <summary>The name of the system's monospaced family; none (the system's font) where no such family is installed.</summary>
    private static string MonospaceName()
    {
        try
        {
            return FontFamily.GenericMonospace.Name;
        }
        catch (ArgumentException)
        {
            return null;
        }
    }

    /// <summary>The system's user-interface font, for the primary texts.</summary>
    public static FontDescriptor PrimaryText => SystemUI;

    /// <summary>The system's user-interface font, for the secondary texts.</summary>
    public static FontDescriptor SecondaryText => SystemUI;

    public string Name => name ?? "";

    public string allp => Name;

    public bool IsSpecified => name != null;

    public bool allq => IsSpecified;

    public static FontDescriptor FromName(string name) => new(name);

    public static FontDescriptor Create(string name) => new(name);

    public static string GetFamilyName(FontDescriptor descriptor) => descriptor.Name;

    public bool Equals(FontDescriptor other) => string.Equals(Name, other.Name, StringComparison.OrdinalIgnoreCase);

    public override bool Equals(object obj) => obj is FontDescriptor other && Equals(other);

    public override int GetHashCode() => StringComparer.OrdinalIgnoreCase.GetHashCode(Name);

    public override string ToString() => Name;
}
