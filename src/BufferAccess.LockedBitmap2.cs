/*
 * Fills the base's buffer fields from a LockedBitmap2's BitmapData the first time the pixels are
 * read.
 */
using System.Drawing.Imaging;

public abstract partial class BufferAccess<T0, T1>
{
    partial void ReadLockedData()
    {
        if (this is LockedBitmap2<T0, T1> locked)
        {
            BitmapData data = locked.Data;
            SetBuffer(data.Scan0, data.Width, data.Height, data.Stride);
        }
    }
}
