/// <summary>
/// Colour style of headers and of the Avalonia theme variant.
/// </summary>
public enum HeaderStyleSettings
{
    Default,
    Light,
    Dark,
    Blue,
    astn = Default,
}
