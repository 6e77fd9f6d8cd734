using System.Runtime.InteropServices;

/// <summary>
/// A raw image in memory: where its pixels start, its size, the bytes from row to row and per pixel, and
/// the order of the channels (the untyped form of RawGrid, PointerView and BlockView).
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public readonly unsafe struct ImageData : IRange2<int>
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

    /// <summary>An image whose first pixel is at <paramref name="pointer"/> (the region's offset is already in it).</summary>
    public ImageData(void* pointer, Region region, PixelLayout layout = default)
        : this(pointer, region.Width, region.Height, region.Stride, ChannelsOf(layout, region), layout)
    {
    }

    private static int ChannelsOf(PixelLayout layout, Region region) => layout switch
    {
        PixelLayout.Bgra or PixelLayout.Rgba => 4,
        PixelLayout.Bgr or PixelLayout.Rgb => 3,
        PixelLayout.Gray => 1,
        // Rows are padded by less than a pixel's width, so the whole bytes per pixel are stride / width.
        _ => region.Width > 0 ? System.Math.Abs(region.Stride) / region.Width : 0,
    };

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
