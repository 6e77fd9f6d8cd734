/*
 * Supplies a fixed 96×96 DPI vector and a Windows-only property that asks ScreenQuery for the
 * current display DPI.
 */
using Avalonia;

public static class DefaultDpi
{
    /// <summary>
    /// 固定的显示DPI值（96, 96）。
    /// </summary>
    public static readonly Vector Value = new(96, 96);

    /// <summary>
    /// 显示DPI（OS为Windows平台时可用）。
    /// </summary>
    public static ChartHost2<int>? Dpi
    {
        get
        {
            // Only on Windows is a DPI query made; a failed query returns null.
            if (PlatformInfo.IsWindows)
            {
                (int, int)? dpi = ScreenQuery.TryGetDpi(out var value)
                    ? ((int, int))IntPair.ToGeneric(value)
                    : null;
                if (!dpi.HasValue)
                {
                    return null;
                }
                return (ChartHost2<int>)dpi.GetValueOrDefault();
            }

            // On other platforms a default LazyException is passed by ref to
            // Guard2.ThrowNotSupported, and null is returned if control comes back.
            var error = default(LazyException);
            Guard2.ThrowNotSupported(ref error);
            return null;
        }
    }
}
