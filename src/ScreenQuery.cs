/*
 * Reads the screen's logical DPI through GDI. It takes the device context of the whole screen,
 * asks it for pixels per logical inch horizontally and vertically, and releases the context again.
 * When no context is returned or the native library or entry point is missing, it returns false
 * and dpi stays default.
 */
using System;
using System.Runtime.InteropServices;

/// <summary>Asks Windows about the screen.</summary>
public static class ScreenQuery
{
    private const int LOGPIXELSX = 88;
    private const int LOGPIXELSY = 90;

    [DllImport("user32.dll")]
    private static extern nint GetDC(nint hWnd);

    [DllImport("user32.dll")]
    private static extern int ReleaseDC(nint hWnd, nint hDC);

    [DllImport("gdi32.dll")]
    private static extern int GetDeviceCaps(nint hdc, int index);

    /// <summary>The DPI of the screen (x, y); false when Windows does not tell.</summary>
    public static bool TryGetDpi(out IntPair dpi)
    {
        dpi = default;
        try
        {
            // A null window handle asks for the device context of the entire screen.
            nint dc = GetDC(0);
            if (dc == 0)
                return false;
            try
            {
                dpi = new IntPair(GetDeviceCaps(dc, LOGPIXELSX), GetDeviceCaps(dc, LOGPIXELSY));
                return true;
            }
            finally
            {
                // Released in finally so the context is handed back even if a query throws.
                ReleaseDC(0, dc);
            }
        }
        catch (Exception exception) when (exception is DllNotFoundException or EntryPointNotFoundException)
        {
            // Only library-loading failures are turned into false; any other exception still
            // propagates.
            return false;
        }
    }
}
