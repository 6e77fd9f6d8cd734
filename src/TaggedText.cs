/// <summary>
/// A value with the text that shows it, and the background style of that text (items of the enum combo boxes).
/// </summary>
public sealed class TaggedText<T>(T value, string text, BackgroundSpec overlayColor = null)
{
    public T Value { get; } = value;

    public string Text { get; } = text;

    public BackgroundSpec OverlayColor { get; } = overlayColor;

    public override string ToString() => Text;
}
