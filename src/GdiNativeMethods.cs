using System.Runtime.InteropServices;

/// <summary>
/// gdi32 calls.
/// </summary>
internal static class GdiNativeMethods
{
    /// <summary>Creates a GDI brush of the colour (COLORREF, 0x00BBGGRR).</summary>
    [DllImport("gdi32.dll")]
    public static extern nint CreateSolidBrush(uint color);
}
