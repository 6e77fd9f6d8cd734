/*
 * Supplies a lazily created tiled image brush built from embedded bitmap data, a wrapper that
 * disposes a locked framebuffer, and conversions between Avalonia pixel and alpha formats and
 * RenderOption flags. ToPixelFlags maps a PixelFormat plus an AlphaFormat to a RenderOption,
 * ToPixelFormat maps back, and GetAlphaFormat reads the alpha mode from RenderOption flag bits.
 * Bgra8888 is the only format split by alpha, and the split collapses again on the way back.
 * CreateFramebuffer only forwards to the FramebufferLock constructor.
 */
using Avalonia;
using Avalonia.Media;
using Avalonia.Media.Imaging;
using Avalonia.Platform;
using System.IO;
using System.Numerics;
using System.Runtime.CompilerServices;

public static class ImageResources
{
    public static Bitmap EmbeddedBitmap
    {
        // Decoded from the embedded bytes on first access and cached in tranBitmap; later calls
        // return the same Bitmap instance.
        get => tranBitmap ?? (tranBitmap = new Bitmap(new MemoryStream(ResourceData.transparent.ToArray())));
    }
    public static IImmutableBrush TiledImageBrush
    {
        // Built from EmbeddedBitmap on first access. The bitmap is drawn unscaled and repeated in
        // 8 by 8 absolute-unit tiles starting at the top-left corner, then frozen with ToImmutable
        // and cached in tranBrush.
        get => tranBrush ?? (tranBrush = new ImageBrush(EmbeddedBitmap)
        {
            TileMode = TileMode.Tile,
            AlignmentX = AlignmentX.Left,
            AlignmentY = AlignmentY.Top,
            Stretch = Stretch.None,
            DestinationRect = new RelativeRect(0, 0, 8, 8, RelativeUnit.Absolute)
        }.ToImmutable());
    }

    private static Bitmap? tranBitmap;
    private static IImmutableBrush? tranBrush;
}

public sealed partial class FramebufferLock<T0, T1> : BufferAccess<T0, T1> where T0 : struct, IPixelConverter<T0, T1>, IChannelBounds<T1> where T1 : struct, INumber<T1>, IMinMaxValue<T1>
{
    public ILockedFramebuffer Framebuffer
    {
        get { return lockedFramebuffer; }
    }

    protected override void DisposeCore()
    {
        // Releases the framebuffer exposed by Framebuffer; the null-conditional skips disposal
        // when none is held.
        Framebuffer?.Dispose();
    }
}

public static class PixelFormatHelper
{
    public static FramebufferLock<T0, T1> CreateFramebuffer<T0, T1>(WriteableBitmap bitmap, bool autodispose = false) where T0 : struct, IPixelConverter<T0, T1>, IChannelBounds<T1> where T1 : struct, INumber<T1>, IMinMaxValue<T1>
    {
        return new FramebufferLock<T0, T1>(bitmap, autodispose);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static RenderOption ToPixelFlags(PixelFormat format, AlphaFormat alpha = AlphaFormat.Unpremul, RenderOption _default = default)
    {
        if (format == PixelFormats.Bgra8888)
        {
            // Any alpha mode other than Premul maps to Bgra8888A, including Opaque and the default
            // Unpremul; only Premul maps to plain Bgra8888.
            if (alpha != AlphaFormat.Premul)
            {
                return RenderOption.Bgra8888A;
            }
            else return RenderOption.Bgra8888;
        }
        else if (format == PixelFormats.Bgr24)
        {
            return RenderOption.Bgr24;
        }
        else if (format == PixelFormats.Rgb24)
        {
            return RenderOption.Rgb24;
        }
        else if (format == PixelFormats.Rgba8888)
        {
            return RenderOption.Rgba8888;
        }
        else if (format == PixelFormats.Rgba64)
        {
            return RenderOption.Rgba64;
        }
        else if (format == PixelFormats.Gray16)
        {
            return RenderOption.Gray16;
        }
        else if (format == PixelFormats.Rgb565)
        {
            return RenderOption.Rgb565;
        }
        else if (format == PixelFormats.Gray32Float)
        {
            return RenderOption.Gray32Float;
        }
        else if(format == PixelFormats.BlackWhite)
        {
            return RenderOption.BlackWhite;
        }
        else if (format == PixelFormats.Gray2)
        {
            return RenderOption.Gray2;
        }
        else if (format == PixelFormats.Gray4)
        {
            return RenderOption.Gray4;
        }
        else if (format == PixelFormats.Gray8)
        {
            return RenderOption.Gray8;
        }
        else return _default;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static PixelFormat ToPixelFormat(RenderOption format, PixelFormat? _default = null)
    {
        return format switch
        {
            RenderOption.Bgra8888 or RenderOption.Bgra8888A => PixelFormats.Bgra8888,
            RenderOption.Bgr24 => PixelFormats.Bgr24,
            RenderOption.Rgb24 => PixelFormats.Rgb24,
            RenderOption.Rgba8888 => PixelFormats.Rgba8888,
            RenderOption.Rgba64 => PixelFormats.Rgba64,
            RenderOption.Gray16 => PixelFormats.Gray16,
            RenderOption.Rgb565 => PixelFormats.Rgb565,
            RenderOption.Gray32Float => PixelFormats.Gray32Float,
            RenderOption.Gray2 => PixelFormats.Gray2,
            RenderOption.Gray4 => PixelFormats.Gray4,
            RenderOption.Gray8 => PixelFormats.Gray8,
            RenderOption.BlackWhite => PixelFormats.BlackWhite,
            _ => _default ?? throw new ConversionException(ConversionException.ConversionErrorKind.NotSupported, ""),
        };
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static AlphaFormat GetAlphaFormat(RenderOption format)
    {
        // PremulAlpha is tested first, so a value with both the PremulAlpha and UnpremulAlpha bits
        // reports Premul. With neither bit set the result is Opaque.
        if ((format & RenderOption.PremulAlpha) == 0)
        {
            if ((format & RenderOption.UnpremulAlpha) == 0)
            {
                return AlphaFormat.Opaque;
            }
            else return AlphaFormat.Unpremul;
        }
        else return AlphaFormat.Premul;
    }
}
