using System.Numerics;

/// <summary>
/// The locked pixels of a BufferAccess as a BlockView (its pixel type must be unmanaged, which the lock itself
/// does not require).
/// </summary>
public static class BufferAccessViews
{
    extension<T0, T1>(BufferAccess<T0, T1> access)
        where T0 : unmanaged, IPixelConverter<T0, T1>, IChannelBounds<T1>
        where T1 : unmanaged, INumber<T1>, IMinMaxValue<T1>
    {
        public unsafe BlockView<T0, T1> Buffer
            => new((T0*)access.Start, new Extent<T0>(access.Width, access.Height, access.Stride));
    }

    extension<T0, T1>(FramebufferLock<T0, T1> access)
        where T0 : unmanaged, IPixelConverter<T0, T1>, IChannelBounds<T1>
        where T1 : unmanaged, INumber<T1>, IMinMaxValue<T1>
    {
        public BlockView<T0, T1> Pixels => access.Buffer;
    }
}
