using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

/// <summary>
/// A pixel of a Bgr24 bitmap (the framebuffers ColorSpaceView and ColorPicker paint): blue, green, red, a byte each.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct PixelBuffer : IPixelConverter<PixelBuffer, byte>, IChannelBounds<byte>, IRefAccessor<byte>
{
    public byte B;
    public byte G;
    public byte R;

    [UnscopedRef]
    public ref byte this[int channel]
    {
        get
        {
            switch (channel)
            {
                case 0: return ref R;
                case 1: return ref G;
                case 2: return ref B;
                default: throw new ArgumentOutOfRangeException(nameof(channel));
            }
        }
    }
}
