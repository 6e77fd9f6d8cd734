/*
 * Holds an immutable font setting of family, size and style, with short-named aliases and
 * deconstruction. Equality compares the family and size by their own Equals and the style by
 * value, and the hash is built from the same three.
 */
using System;
using QuaraRa.Shared;

/// <summary>
/// Font settings: family, size and style.
/// </summary>
public readonly struct FontContext : IEquatable<FontContext>
{
    /// <summary>The default font size, 12 pixels (9 points).</summary>
    public static readonly Measurement DefaultSize = new Measurement(12);

    public FontContext(FontDescriptor family, Measurement size, InlineStyle style)
    {
        FontFamily = family;
        FontSize = size;
        FontStyle = style;
    }

    /// <summary>
    /// Builds the size from a number and its unit, then passes it to the main constructor.
    /// </summary>
    public FontContext(FontDescriptor family, float size, AspectMode unit, InlineStyle style)
        : this(family, new Measurement(size, unit), style)
    {
    }

    public FontDescriptor FontFamily { get; }

    public Measurement FontSize { get; }

    public InlineStyle FontStyle { get; }

    /// <summary>
    /// These short-named aliases return the same values as the named properties.
    /// </summary>
    public FontDescriptor allg => FontFamily;

    public Measurement allh => FontSize;

    public InlineStyle alli => FontStyle;

    public void Deconstruct(out FontDescriptor family, out Measurement size, out InlineStyle style)
    {
        family = FontFamily;
        size = FontSize;
        style = FontStyle;
    }

    public bool Equals(FontContext other) => FontFamily.Equals(other.FontFamily) && FontSize.Equals(other.FontSize) && FontStyle == other.FontStyle;

    public override bool Equals(object obj) => obj is FontContext other && Equals(other);

    public override int GetHashCode() => HashCode.Combine(FontFamily, FontSize, FontStyle);
}
