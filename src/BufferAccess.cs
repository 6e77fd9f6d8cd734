using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Numerics;

/// <summary>
/// The pixel memory of a locked bitmap: a System.Drawing bitmap locked with LockBits (LockedBitmap2) or an
/// Avalonia WriteableBitmap's framebuffer (FramebufferLock). Disposing unlocks it, and disposes the image too
/// when the lock was made with <c>disposeImage</c>.
/// </summary>
public abstract partial class BufferAccess<T0, T1> : IDisposable
    where T0 : struct, IPixelConverter<T0, T1>, IChannelBounds<T1>
    where T1 : struct, INumber<T1>, IMinMaxValue<T1>
{
    /// <summary>The locked image.</summary>
    protected readonly object lockedImage;
    private readonly bool disposeImage;
    private readonly Rectangle? bounds;
    private nint scan0;
    private int width;
    private int height;
    private int stride;
    private bool disposed;

    protected BufferAccess(object image, ref Rectangle? bounds, ImageLockMode lockMode, bool disposeImage)
    {
        lockedImage = image;
        this.bounds = bounds;
        this.disposeImage = disposeImage;
    }

    /// <summary>Sets where the locked pixels are (for locks whose memory is known only after the base is made).</summary>
    protected void SetBuffer(nint scan0, int width, int height, int stride)
        => (this.scan0, this.width, this.height, this.stride) = (scan0, width, height, stride);

    /// <summary>Reads where the pixels are from a lock that made its BitmapData before the base (LockedBitmap2).</summary>
    partial void ReadLockedData();

    private void EnsureBuffer()
    {
        if (scan0 == 0)
            ReadLockedData();
    }

    /// <summary>The first byte of the locked pixels.</summary>
    public nint Start { get { EnsureBuffer(); return scan0; } }

    /// <summary>The first byte of the locked pixels (IPointerHolder).</summary>
    public unsafe void* Ptr => (void*)Start;

    /// <summary>The byte after the last locked row.</summary>
    public nint End => Start + (nint)Length;

    /// <summary>The number of bytes the locked rows take.</summary>
    public nuint Length { get { EnsureBuffer(); return (nuint)Math.Abs((long)stride * height); } }

    public int Width { get { EnsureBuffer(); return width != 0 ? width : bounds?.Width ?? 0; } }

    public int Height { get { EnsureBuffer(); return height != 0 ? height : bounds?.Height ?? 0; } }

    /// <summary>The bytes from one row to the next.</summary>
    public int Stride { get { EnsureBuffer(); return stride; } }

    protected virtual void UnlockBitmap() { }

    protected virtual void DisposeCore() { }

    public void Dispose()
    {
        if (disposed)
            return;
        disposed = true;
        DisposeCore();
        UnlockBitmap();
        if (disposeImage)
            (lockedImage as IDisposable)?.Dispose();
        GC.SuppressFinalize(this);
    }
}
