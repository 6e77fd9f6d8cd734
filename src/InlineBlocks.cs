using System.Runtime.CompilerServices;

/// <summary>
/// Встроенный буфер на 128 байт.
/// </summary>
[InlineArray(128)]
public struct Block128
{
    private byte element;
}

/// <summary>
/// Встроенный буфер на 64 байта.
/// </summary>
[InlineArray(64)]
public struct Block64
{
    private byte element;
}

/// <summary>
/// Встроенный буфер на 16 байт.
/// </summary>
[InlineArray(16)]
public struct Block16
{
    private byte element;
}

/// <summary>
/// Встроенный заголовок на 16 байт.
/// </summary>
[InlineArray(16)]
public struct Header16
{
    private byte element;
}
