using System;

public partial struct BlockView<T0, T1>
{
    /// <summary>A view of the area <paramref name="roi"/> (the whole grid when null) of <paramref name="grid"/>.</summary>
    /// <param name="exact">True: an area that does not lie within the grid throws; false: it is cut to the grid.</param>
    public unsafe BlockView(RawGrid<T0> grid, BoundsRect<int>? roi, bool exact)
    {
        BoundsRect<int> area = roi ?? new BoundsRect<int>(0, 0, grid.Width, grid.Height);
        int x = Math.Clamp(area.X, 0, grid.Width);
        int y = Math.Clamp(area.Y, 0, grid.Height);
        int width = Math.Clamp(area.X + area.Width, x, grid.Width) - x;
        int height = Math.Clamp(area.Y + area.Height, y, grid.Height) - y;
        if (exact && (x != area.X || y != area.Y || width != area.Width || height != area.Height))
            throw new ArgumentOutOfRangeException(nameof(roi));
        (left, top, right, bottom) = (x, y, width, height);
        (boundsWidth, boundsHeight) = (width, height);
        option = DefaultOption;
        (gridWidth, gridHeight, stride, channels, format) = (grid.Width, grid.Height, grid.Stride, grid.Channels, grid.Format);
        first = grid.Pointer;
        offset = y * grid.Stride + x * grid.Channels;
        origin = (T0*)(grid.BytePointer + offset);
    }
}
