/// <summary>
/// The size of a raw image area, the bytes from row to row and the byte offset of its first pixel.
/// </summary>
public readonly struct Region(int width, int height, int stride, int offset)
{
    public int Width => width;

    public int Height => height;

    public int Stride => stride;

    public int Offset => offset;
}
