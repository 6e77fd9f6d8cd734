/*
 * Provides luma weight vectors for three broadcast standards, a compact set of optional
 * System.Drawing rendering settings, and converters between System.Drawing bitmaps and SkiaSharp.
 * GraphicsSettings keeps one "is set" bit per setting in a single byte next to the raw values, and
 * ApplyTo copies only the set ones onto a Graphics. ToSkBitmap maps the bitmap's pixel format
 * through RenderOption to Skia color and alpha types, then installs the locked bitmap memory into
 * an SKBitmap and leaves releasing the lock to Skia's release callback. ToBitmap goes the other
 * way, copying an SKImage's pixels into a new 32bpp premultiplied bitmap.
 */
using SkiaSharp;
using System;
using System.Drawing;
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;
using static System.Runtime.CompilerServices.MethodImplOptions;
using Graphics = System.Drawing.Graphics;
using Image = System.Drawing.Image;
using InterpolationMode = System.Drawing.Drawing2D.InterpolationMode;
using SmoothingMode = System.Drawing.Drawing2D.SmoothingMode;
using ImageLockMode = System.Drawing.Imaging.ImageLockMode;
using PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode;
using PixelFormat = System.Drawing.Imaging.PixelFormat;

public class Rec601Luma {
    /// <summary>
    /// Weights for red, green and blue; they sum to 1.0, so the dot product with white (1, 1, 1)
    /// gives luma 1 and with pure green (0, 1, 0) gives 0.5866.
    /// </summary>
    public static readonly Vector3 Coefficients = new Vector3(0.2989f, 0.5866f, 0.1145f);
}

public class Rec709Luma {
    /// <summary>
    /// ITU-R BT.709 Formula for HDTV https://en.wikipedia.org/wiki/Rec._709
    /// </summary>
    public static readonly Vector3 CoefficientsAlt = new Vector3(0.2125f, 0.7154f, 0.0721f);
    /// <summary>
    /// These also sum to 1.0, as CoefficientsAlt does; the two differ by at most 0.0002 per
    /// channel.
    /// </summary>
    public static readonly Vector3 Coefficients = new Vector3(0.2126f, 0.7152f, 0.0722f);
}

public class Rec2020Luma {
    /// <summary>
    /// Sums to 1.0 like the other luma vectors, so luma stays in the same 0..1 range as the input
    /// channels.
    /// </summary>
    public static readonly Vector3 Coefficients = new Vector3(0.2627f, 0.6780f, 0.0593f);
}

public struct GraphicsSettings {
    /// <summary>
    /// One bit per setting from GraphicsSettingsFlags; the default zero means a new
    /// GraphicsSettings has nothing set and ApplyTo changes nothing.
    /// </summary>
    private byte opts;
    private int _clearColor;
    private sbyte _interpolationMode;
    private sbyte _compositingQuality;
    private sbyte _smoothingMode;
    private sbyte _pixelOffsetMode;
    private sbyte _textRenderingHint;
    /// <summary>
    /// Bit positions are fixed per setting: compositing is bit 0, interpolation bit 1, and the
    /// color uses bit 7.
    /// </summary>
    private enum GraphicsSettingsFlags : byte {
        None = 0,
        InterpolationModeSet = 1 << 1,
        CompositingQualitySet = 1 << 0,
        SmoothingModeSet = 1 << 2,
        PixelOffsetModeSet = 1 << 3,
        TextRenderingHintSet = 1 << 4,
        ColorSet = 1 << 7,
    }

    [JsonPropertyName("backgroundColor")]
    public Color? BackgroundColor {
        // Reads the stored value only when the flag is set, so a value left in _clearColor after
        // clearing stays hidden.
        get => (opts & (byte)GraphicsSettingsFlags.ColorSet) != 0 ? Color.FromArgb(_clearColor) : new Color?();
        set {
            if ( value.HasValue ) {
                opts |= (byte)GraphicsSettingsFlags.ColorSet;
                // The color is kept as packed ARGB, so it comes back as an unnamed color and may
                // not compare equal to a named Color that was assigned.
                _clearColor = value.Value.ToArgb();
            } else {
                // Clearing drops only the flag; the old ARGB value stays in the field but the
                // getter returns null.
                opts &= (byte)~GraphicsSettingsFlags.ColorSet;
            }
        }
    }
    [JsonPropertyName("interpolationMode")]
    public InterpolationMode? InterpolationModeSetting {
        get => (opts & (byte)GraphicsSettingsFlags.InterpolationModeSet) != 0 ? (InterpolationMode)_interpolationMode : (InterpolationMode?)null;
        set {
            if ( value.HasValue ) {
                opts |= (byte)GraphicsSettingsFlags.InterpolationModeSet;
                // An sbyte holds these enums' values, including Invalid = -1; a value outside
                // -128..127 would wrap when cast.
                _interpolationMode = (sbyte)value.Value;
            } else {
                opts &= (byte)~GraphicsSettingsFlags.InterpolationModeSet;
            }
        }
    }

    [JsonPropertyName("compositingQuality")]
    public System.Drawing.Drawing2D.CompositingQuality? CompositingQualitySetting {
        get => (opts & (byte)GraphicsSettingsFlags.CompositingQualitySet) != 0 ? (System.Drawing.Drawing2D.CompositingQuality)_compositingQuality : (System.Drawing.Drawing2D.CompositingQuality?)null;
        set {
            if ( value.HasValue ) {
                opts |= (byte)GraphicsSettingsFlags.CompositingQualitySet;
                _compositingQuality = (sbyte)value.Value;
            } else {
                opts &= (byte)~GraphicsSettingsFlags.CompositingQualitySet;
            }
        }
    }

    [JsonPropertyName("smoothingMode")]
    public SmoothingMode? SmoothingModeSetting {
        get => (opts & (byte)GraphicsSettingsFlags.SmoothingModeSet) != 0 ? (SmoothingMode)_smoothingMode : (SmoothingMode?)null;
        set {
            if ( value.HasValue ) {
                opts |= (byte)GraphicsSettingsFlags.SmoothingModeSet;
                _smoothingMode = (sbyte)value.Value;
            } else {
                opts &= (byte)~GraphicsSettingsFlags.SmoothingModeSet;
            }
        }
    }

    [JsonPropertyName("pixelOffsetMode")]
    public PixelOffsetMode? PixelOffsetModeSetting {
        get => (opts & (byte)GraphicsSettingsFlags.PixelOffsetModeSet) != 0 ? (PixelOffsetMode)_pixelOffsetMode : (PixelOffsetMode?)null;
        set {
            if ( value.HasValue ) {
                opts |= (byte)GraphicsSettingsFlags.PixelOffsetModeSet;
                _pixelOffsetMode = (sbyte)value.Value;
            } else {
                opts &= (byte)~GraphicsSettingsFlags.PixelOffsetModeSet;
            }
        }
    }
    [JsonPropertyName("textRenderingHint")]
    public System.Drawing.Text.TextRenderingHint? TextRenderingHintSetting {
        get => (opts & (byte)GraphicsSettingsFlags.TextRenderingHintSet) != 0 ? (System.Drawing.Text.TextRenderingHint)_textRenderingHint : (System.Drawing.Text.TextRenderingHint?)null;
        set {
            if ( value.HasValue ) {
                opts |= (byte)GraphicsSettingsFlags.TextRenderingHintSet;
                _textRenderingHint = (sbyte)value.Value;
            } else {
                opts &= (byte)~GraphicsSettingsFlags.TextRenderingHintSet;
            }
        }
    }

    /// <summary>
    /// Each unset property leaves the Graphics' current value untouched; the background, when set,
    /// fills the whole surface here, so calling this after drawing erases that drawing.
    /// </summary>
    public void ApplyTo(Graphics graphics) {
        if ( BackgroundColor.HasValue ) {
            graphics.Clear(BackgroundColor.Value);
        }
        if ( InterpolationModeSetting.HasValue ) {
            graphics.InterpolationMode = InterpolationModeSetting.Value;
        }
        if ( CompositingQualitySetting.HasValue ) {
            graphics.CompositingQuality = CompositingQualitySetting.Value;
        }
        if ( SmoothingModeSetting.HasValue ) {
            graphics.SmoothingMode = SmoothingModeSetting.Value;
        }
        if ( PixelOffsetModeSetting.HasValue ) {
            graphics.PixelOffsetMode = PixelOffsetModeSetting.Value;
        }
        if ( TextRenderingHintSetting.HasValue ) {
            graphics.TextRenderingHint = TextRenderingHintSetting.Value;
        }
    }

    /// <summary>
    /// Each factory sets exactly one property; to combine settings, set further properties on the
    /// returned value.
    /// </summary>
    public static GraphicsSettings FromInterpolationMode(InterpolationMode interpolationMode) {
        return new GraphicsSettings { InterpolationModeSetting = interpolationMode };
    }

    public static GraphicsSettings FromBackgroundColor(Color color) {
        return new GraphicsSettings { BackgroundColor = color };
    }

    public static GraphicsSettings FromCompositingQuality(System.Drawing.Drawing2D.CompositingQuality compositingQuality) {
        return new GraphicsSettings { CompositingQualitySetting = compositingQuality };
    }

    public static GraphicsSettings FromSmoothingMode(SmoothingMode smoothingMode) {
        return new GraphicsSettings { SmoothingModeSetting = smoothingMode };
    }

    public static GraphicsSettings FromPixelOffsetMode(PixelOffsetMode pixelOffsetMode) {
        return new GraphicsSettings { PixelOffsetModeSetting = pixelOffsetMode };
    }

    public static GraphicsSettings FromTextRenderingHint(System.Drawing.Text.TextRenderingHint textRenderingHint) {
        return new GraphicsSettings { TextRenderingHintSetting = textRenderingHint };
    }

    /// <summary>
    /// Creates the scope over bm with this instance passed by ref and hands the scope's Graphics
    /// back through the out parameter.
    /// </summary>
    public GraphicsScope BeginDrawing(Bitmap bm, out Graphics graphics) {
        var newGraphics = new GraphicsScope(bm, ref this);
        graphics = newGraphics.Graphics;
        return newGraphics;
    }
}

public static class ColorTypeConverter {
    [MethodImpl(AggressiveInlining)]
    public static SKColorType ToSkColorType(RenderOption format, SKColorType? defaultTo = null) {
        return format switch {
            RenderOption.Alpha8 => SKColorType.Alpha8,
            RenderOption.Rgb565 => SKColorType.Rgb565,
            RenderOption.Argb4444 => SKColorType.Argb4444,
            RenderOption.Rgba8888 => SKColorType.Rgba8888,
            RenderOption.Rgb888x => SKColorType.Rgb888x,
            RenderOption.Bgra8888 => SKColorType.Bgra8888,
            RenderOption.Rgb101010x => SKColorType.Rgb101010x,
            RenderOption.Rgba1010102 => SKColorType.Rgba1010102,
            RenderOption.Gray8 => SKColorType.Gray8,
            RenderOption.RgbaF16 => SKColorType.RgbaF16,
            RenderOption.Alpha16 => SKColorType.Alpha16,
            RenderOption.Undefined => SKColorType.Unknown,
            _ => defaultTo ?? throw new ConversionException(ConversionException.ConversionErrorKind.UnsupportedFormat, ""),
        };
    }

    [MethodImpl(AggressiveInlining)]
    public static SKAlphaType ToSkAlphaType(RenderOption format) {
        // Undefined is checked first, then PAlpha before Alpha, so a format with both bits counts
        // as premultiplied; with neither bit it is opaque.
        return format switch {
            RenderOption.Undefined => SKAlphaType.Unknown,
            _ when (format & RenderOption.PAlpha) != 0 => SKAlphaType.Premul,
            _ when (format & RenderOption.Alpha) != 0 => SKAlphaType.Unpremul,
            _ => SKAlphaType.Opaque,
        };
    }
}

public static class BitmapValidator {
    public static bool IsValid(SKBitmap bitmap) {
        // The null test comes first so the other members are never read on a null reference; all
        // four checks must pass.
        return bitmap is not null && !bitmap.IsNull && bitmap.Handle != nint.Zero && !bitmap.IsEmpty;
    }
}

public static class BitmapConverter {
    public static SKBitmap ToSkBitmap(Bitmap bitmap, ImageAlphaMode alphaMode = ImageAlphaMode.Default, bool disposeBitmap = true) {
        // The GDI+ PixelFormat number is reinterpreted as a RenderOption, so the mapping depends
        // on the two enums sharing values.
        var format = (RenderOption)bitmap.PixelFormat;
        var newSKBitmap = new SKBitmap();
        // With no default passed, an unmapped format throws here, before the source bitmap is
        // locked.
        var info = new SKImageInfo(bitmap.Width, bitmap.Height, ColorTypeConverter.ToSkColorType(format), ColorTypeConverter.ToSkAlphaType(format));
        var bg = new LockedBitmap(bitmap, alphaMode, disposeBitmap);
        // InstallPixels points the SKBitmap at the locked GDI+ buffer instead of copying it; the
        // lock object is passed as state and disposed in the release callback, so the source
        // bitmap must stay alive and locked while the SKBitmap uses those pixels.
        newSKBitmap.InstallPixels(info, bg.Data.Scan0, bg.Data.Stride, (_, state) => (state as IDisposable)?.Dispose(), bg);

        return newSKBitmap;
    }

    /// <summary>
    ///   Wrapps <see cref="SKImage"/> in <see cref="System.Drawing.Bitmap"/>
    /// </summary>
    /// <remarks>
    ///   After the result is used, dispose <paramref name="skimage"/>
    /// </remarks>
    public static Bitmap ToBitmap(SKImage skimage) {
        // 32bpp premultiplied ARGB, so each row of the locked buffer holds four bytes per pixel.
        const PixelFormat pixelFormat = PixelFormat.Format32bppPArgb;
        var bitmap = new Bitmap(skimage.Width, skimage.Height, pixelFormat);
        var bits = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.WriteOnly, bitmap.PixelFormat);

        // SKImageInfo built from only width and height uses the platform color type with
        // premultiplied alpha, which is the layout the pixmap tells Skia to write into the locked
        // buffer.
        using var _pixmap = new SKPixmap(new SKImageInfo(bits.Width, bits.Height), bits.Scan0, bits.Stride);
        // ReadPixels copies and converts the image's pixels into the locked buffer, starting at
        // the image's top-left corner.
        skimage.ReadPixels(_pixmap, 0, 0);
        // Unlocking commits the copied pixels to the bitmap before it is returned.
        bitmap.UnlockBits(bits);
        return bitmap;
    }
}
