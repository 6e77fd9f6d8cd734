/*
 * Bit tests on Pip and Route flag values and an arrow string for a KeyGlyph; each is one masked
 * comparison or switch and keeps no state.
 */
using System.Runtime.CompilerServices;

public static partial class CoreUtilities
{
    /// <summary>
    /// 内部使用，返回两个标志位是否被设置
    /// </summary>
    /// <param name="pip">检查的标记变量</param>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static (bool hasFirst, bool hasSecond) GetFlagPair(Pip pip) => ((pip & Pip.First) is Pip.First, (pip & Pip.Second) is Pip.Second);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool HasSecondFlag(Pip pip) => (pip & Pip.Second) is not 0;
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool HasFirstFlag(Pip pip) => (pip & Pip.First) is not 0;

    /// <summary>
    /// Increase and Decrease get an arrow string; None and any other value, including undefined
    /// casts, get an empty string, so callers can concatenate the result without a null check.
    /// </summary>
    public static string GetTrendArrow(KeyGlyph glyph) => glyph switch { KeyGlyph.Increase => "🠅", KeyGlyph.Decrease => "🠇", _ => string.Empty };

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsFirstBitClear(Route route) => (route & Route.First) is 0;
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsSecondBitClear(Route route) => (route & Route.Second) is 0;
}
