/*
 * Locks an Avalonia writeable bitmap's framebuffer for read-write access and hands its address,
 * size and row stride on for pixel work.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Numerics;
using Avalonia.Media.Imaging;
using Avalonia.Platform;

public sealed partial class FramebufferLock<T0, T1>
{
    private readonly ILockedFramebuffer lockedFramebuffer;

    /// <summary>
    /// Locks the whole bitmap: bounds run from 0,0 to its pixel width and height.
    /// </summary>
    public FramebufferLock(WriteableBitmap bitmap, bool autodispose = false)
        : this(bitmap, new Rectangle(0, 0, bitmap.PixelSize.Width, bitmap.PixelSize.Height), autodispose)
    {
    }

    private FramebufferLock(WriteableBitmap bitmap, Rectangle? bounds, bool autodispose)
        : base(bitmap, ref bounds, ImageLockMode.ReadWrite, autodispose)
    {
        lockedFramebuffer = bitmap.Lock();
        // RowBytes goes in as the stride, since a row can hold more bytes than its visible pixels
        // need.
        SetBuffer(lockedFramebuffer.Address, lockedFramebuffer.Size.Width, lockedFramebuffer.Size.Height, lockedFramebuffer.RowBytes);
    }
}
