using System;

/// <summary>
/// A pixel format. The values of the GDI+ formats are those of System.Drawing.Imaging.PixelFormat, so a
/// bitmap's PixelFormat casts to it; the alpha bits (Alpha, PAlpha) are GDI+'s too.
/// </summary>
[Flags]
public enum RenderOption
{
    Undefined = 0,
    Alpha = 0x00040000,
    UnpremulAlpha = Alpha,
    PAlpha = 0x00080000,
    PremulAlpha = PAlpha,
    BlackWhite = 0x00030101,
    Gray4 = 0x00030402,
    Gray8 = 0x00030803,
    Rgb565 = 0x00021006,
    Gray16 = 0x00101004,
    Bgr24 = 0x00021808,
    Rgb888x = 0x00022009,
    Bgra8888 = 0x000E200B,
    Bgra8888A = 0x0026200A,
    Rgba64 = 0x0034400D,
    // Formats GDI+ has no number for; they keep its layout (alpha bits, bits per pixel in the second byte).
    Gray2 = 0x00010201,
    Argb4444 = 0x00041011,
    Alpha8 = 0x00040812,
    Alpha16 = 0x00041013,
    Rgb24 = 0x00011814,
    Rgba8888 = 0x00042015,
    Rgb101010x = 0x00012016,
    Rgba1010102 = 0x00042017,
    Gray32Float = 0x00012018,
    RgbaF16 = 0x00044019,
}

/// <summary>
/// The order of the channels in a pixel of a raw image grid.
/// </summary>
public enum PixelLayout
{
    Default = 0,
    Bgra = 1,
    Rgba = 2,
    Bgr = 3,
    Rgb = 4,
    Gray = 5,
}
