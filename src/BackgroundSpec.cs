/// <summary>
/// Background, font and alignment of a text (<see cref="TextStyleHelpers.ApplyTextStyle(Avalonia.Controls.TextBlock, BackgroundSpec)"/>).
/// </summary>
public sealed class BackgroundSpec
{
    public readonly record struct Fill(ColorValue? Color);

    public readonly record struct FontSpec(FontDescriptor Family, QuaraRa.Shared.Measurement Size, InlineStyle Style);

    public Fill Background { get; init; }

    public FontSpec? Font { get; init; }

    public LineGlyph? Alignment { get; init; }
}
