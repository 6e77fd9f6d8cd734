using System.Runtime.InteropServices;

/// <summary>
/// A pixel of a Bgr24 bitmap (the framebuffers ColorSpaceView and bvo paint): blue, green, red, a byte each.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct PixelBuffer : IPixelConverter<PixelBuffer, byte>, IChannelBounds<byte>, IRefAccessor<byte>
{
    public byte B;
    public byte G;
    public byte R;
}
