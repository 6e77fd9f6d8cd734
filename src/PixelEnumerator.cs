/*
 * Enumerates an area of a RawGrid one pixel reference at a time, walking rows, or columns with
 * byColumns, and stepping stepX and stepY pixels.
 */
using System.Runtime.CompilerServices;

/// <summary>
/// Walks the pixels of an area of a RawGrid row by row (or column by column), stepping stepX and stepY pixels.
/// </summary>
public unsafe struct PixelEnumerator<T0> where T0 : unmanaged, IMeasurable
{
    private readonly RawGrid<T0> grid;
    private readonly BoundsRect<int> area;
    private readonly int stepX;
    private readonly int stepY;
    private readonly bool byColumns;
    private int x;
    private int y;

    public PixelEnumerator(RawGrid<T0> grid, BoundsRect<int> area, int stepX, int stepY, bool byColumns)
    {
        this.grid = grid;
        this.area = area;
        this.stepX = stepX;
        this.stepY = stepY;
        this.byColumns = byColumns;
        // The walk starts one step before the first pixel, so the first MoveNext lands on the
        // area's corner.
        x = byColumns ? area.X : area.X - stepX;
        y = byColumns ? area.Y - stepY : area.Y;
    }

    /// <summary>
    /// The byte address is y rows of Stride plus x times Channels. For example, x=2, y=1,
    /// Stride=300 and Channels=3 give offset 306.
    /// </summary>
    public ref T0 Current => ref Unsafe.AsRef<T0>(grid.BytePointer + (nint)y * grid.Stride + (nint)x * grid.Channels);

    public bool MoveNext()
    {
        if (area.Width <= 0 || area.Height <= 0)
            return false;
        if (byColumns)
        {
            y += stepY;
            if (y >= area.Y + area.Height) { y = area.Y; x += stepX; }
        }
        else
        {
            x += stepX;
            if (x >= area.X + area.Width) { x = area.X; y += stepY; }
        }
        // Returns false once a wrap pushes the other coordinate past the area.
        return x < area.X + area.Width && y < area.Y + area.Height;
    }
}
