using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Numerics;
using System.Runtime.CompilerServices;

#pragma warning disable CA1416
/// <summary>Offers a simplified model for applying algorithms to a locked <see cref="System.Drawing.Bitmap"/>'s data.</summary>
/// <typeparam name="T0">Any pixel type implementing <see cref="IPixelConverter{T0, T1}"/>.</typeparam>
/// <typeparam name="T1">A number type suitable for pixel processing.</typeparam>
/// <param name="bitmap">The image to process using this instance.</param>
/// <param name="bounds">An optional source rectangle for processing the pixels of <paramref name="bitmap"/>.</param>
/// <param name="lockMode">The access mode for the locked pixel data.</param>
/// <param name="flag">Passed on to the base type.</param>
public sealed unsafe class LockedBitmap2<T0, T1>(Bitmap bitmap, Rectangle? bounds = default, ImageLockMode lockMode = ImageLockMode.ReadWrite, bool flag = false)
    : BufferAccess<T0, T1>(bitmap, ref bounds, lockMode, flag), IIndexedTuple, IPointerHolder, IHandleHolder<nint>, ITupleSequence<nint, nuint>, IReadable<nint>, IBoundedRange<nint>,
      IDoubleTuple<nint>, ITuplePair<nint, nint>, ITuple, IKeyed3<nint, nint>, IElementList<nint>, IArity, ISpanCounter<nint>, ISearchable<nint>, IRange<nint>, IMovable<nint>,
      IComposable, ICacheable, IRange2<int>, IOffsetSource<int>, IBoundedSource<int>, IBoundsProvider, IDisposable, ITopLevelHost<Bitmap>
    where T0 : struct, IPixelConverter<T0, T1>, IChannelBounds<T1>
    where T1 : struct, INumber<T1>, IMinMaxValue<T1>
{
    private readonly BitmapData data = bitmap.LockBits(bounds ?? new Rectangle(0, 0, bitmap.Width, bitmap.Height), lockMode, bitmap.PixelFormat);
    private readonly ImageLockMode mode = lockMode;
    public Bitmap Bitmap => (Bitmap)base.lockedImage;
    public BitmapData Data => data;
    protected override void UnlockBitmap() => Bitmap.UnlockBits(Data);
} // LockedBitmap2<T0, T1>

/// <summary>Provides a <see cref="System.Drawing.Graphics"/> instance drawing on a bitmap.</summary>
public ref struct GraphicsScope
{
    private readonly Graphics graphics;

    /// <summary>Creates a <see cref="System.Drawing.Graphics"/> instance for <paramref name="bitmap"/> and applies <paramref name="settings"/> to it.</summary>
    /// <param name="bitmap">The surface to draw on.</param>
    /// <param name="settings">The configuration applied to the new <see cref="Graphics"/> instance.</param>
    public GraphicsScope(Bitmap bitmap, scoped in GraphicsSettings settings)
    {
        Graphics created = Graphics.FromImage(bitmap);
        GraphicsSettings applied = settings;
        applied.ApplyTo(created);
        graphics = created;
    }

    /// <summary>Returns the <see cref="System.Drawing.Graphics"/> instance; <see langword="null"/> for a default instance.</summary>
    public Graphics Graphics => graphics;
    /// <summary>Flushes and disposes <see cref="Graphics"/>.</summary>
    public void FlushAndDispose()
    {
        Graphics?.Flush(FlushIntention.Sync);
        Graphics?.Dispose();
    } // FlushAndDispose()
} // GraphicsScope
