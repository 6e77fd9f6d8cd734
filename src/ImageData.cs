using System.Runtime.InteropServices;

/// <summary>
/// A raw image in memory: where its pixels start, its size, the bytes from row to row and per pixel, and
/// the order of the channels (the untyped form of RawGrid, PointerView and BlockView).
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public readonly unsafe struct ImageData
{
    private readonly void* pointer;
    private readonly int width;
    private readonly int height;
    private readonly int stride;
    private readonly int channels;
    private readonly PixelLayout layout;

    public ImageData(void* pointer, int width, int height, int stride, int channels, PixelLayout layout = default)
    {
        this.pointer = pointer;
        this.width = width;
        this.height = height;
        this.stride = stride;
        this.channels = channels;
        this.layout = layout;
    }

    public void* Pointer => pointer;

    public int Width => width;

    public int Height => height;

    public int Stride => stride;

    /// <summary>Bytes per pixel.</summary>
    public int Channels => channels;

    /// <summary>The bytes from one pixel to the next in a row.</summary>
    public int Step => channels;

    public PixelLayout Layout => layout;

    /// <summary>The byte offset of the pixel at <paramref name="point"/> from <see cref="Pointer"/>.</summary>
    public int OffsetOf(ChartHost2<int> point) => point.Y * stride + point.X * channels;
}
