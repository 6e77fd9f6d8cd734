public partial struct RawGrid<T0>
{
    /// <summary>
    /// Packs width, height and stride into an Extent, then delegates construction.
    /// </summary>
    public unsafe RawGrid(T0* ptr, int width, int height, int stride, PixelLayout t = default(PixelLayout))
        : this(ptr, new Extent<T0>(width, height, stride), t)
    {
    }
}
