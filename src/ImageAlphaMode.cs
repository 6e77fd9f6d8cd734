/// <summary>
/// How a bitmap is locked for access and how its alpha is treated.
/// </summary>
public enum ImageAlphaMode
{
    Default = 0,
    ReadOnly = 1,
    Write = 2,
    ReadWrite = 3,
    Premultiplied = 4,
}
