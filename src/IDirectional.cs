/// <summary>
/// Значение, имеющее направление.
/// </summary>
public interface IDirectional
{
    KeyGlyph Direction { get; }
}
