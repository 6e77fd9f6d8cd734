using System.Drawing;
using Image = System.Drawing.Image;
using System.Drawing.Imaging;
using System.Text.Json.Serialization;

/// <summary>Copy parameters that act as options during some image operations.</summary>
public struct ImageOptions
{
    private enum OptionFlags : byte
    {
        None = 0,
        HasPixelFormat = 0b0000_0010,
        HasGamma = 0b0000_0100,
        IsLocked = 0b0001_0000,
        IsClipped = 0b0010_0000,
        IsPadded = 0b0100_0000,
    }

    private OptionFlags flags;
    private int pixelFormat;
    private float gamma;

    public readonly bool IsLocked => (flags & OptionFlags.IsLocked) != 0;
    [JsonPropertyName("")]
    public bool IsClipped { readonly get => (flags & OptionFlags.IsClipped) != 0; set => flags = value ? flags | OptionFlags.IsClipped : flags & ~OptionFlags.IsClipped; }
    [JsonPropertyName("")]
    public bool IsPadded { readonly get => (flags & OptionFlags.IsPadded) != 0; set => flags = value ? flags | OptionFlags.IsPadded : flags & ~OptionFlags.IsPadded; }
    [JsonPropertyName("")]
    public PixelFormat? PixelFormat { readonly get => (flags & OptionFlags.HasPixelFormat) == 0 ? null : (PixelFormat)pixelFormat; set { if (value == default) flags &= ~OptionFlags.HasPixelFormat; else (flags, pixelFormat) = (flags | OptionFlags.HasPixelFormat, (int)value.Value); } }
    public readonly float? Gamma => (flags & OptionFlags.HasGamma) == 0 ? null : gamma;

    /// <summary>Initializes the new instance with the specified <paramref name="format"/> pixel format.</summary>
    /// <param name="format">Requested pixel format.</param>
    public static ImageOptions FromPixelFormat(PixelFormat format)
        => new() { PixelFormat = format };

    /// <summary>Creates the returned graphics information using the <paramref name="width"/> and <paramref name="height"/> lengths and this instance.</summary>
    public ScopedBitmap CreateContext(int width, int height, Image? source = null, Mode2 mode = Mode2.Default, PixelFormat format = System.Drawing.Imaging.PixelFormat.Format32bppArgb)
        => new(width, height, ref this, source, source is null || DrawingHelpers.IsSupportedFormat(source.PixelFormat) ? mode : mode | Mode2.ConvertFormat, DrawingHelpers.IsSupportedFormat(format) ? format : System.Drawing.Imaging.PixelFormat.Format32bppArgb);

    /// <summary>Creates the returned graphics information using the properties of the <paramref name="source"/> argument and this instance.</summary>
    public ScopedBitmap CreateContextFromImage(Image source, Mode2 mode = Mode2.Default, PixelFormat format = System.Drawing.Imaging.PixelFormat.Format32bppArgb)
        => new(source.Width, source.Height, ref this, source, DrawingHelpers.IsSupportedFormat(source.PixelFormat) ? mode : mode | Mode2.ConvertFormat, DrawingHelpers.IsSupportedFormat(format) ? format : System.Drawing.Imaging.PixelFormat.Format32bppArgb);
}
