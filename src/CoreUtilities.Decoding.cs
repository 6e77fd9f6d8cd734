using System;
using System.Runtime.CompilerServices;

public static partial class CoreUtilities
{
    /// <summary>
    /// 比较符
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="triple"></param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static KeyGlyph CompareCurrent<T>(this Triple<T> triple) where T : IEquatable<T>, IComparable<T>
    {
        if (triple.Third.CompareTo(triple.Current) > 0) return KeyGlyph.Increase; else if (triple.Third.CompareTo(triple.Current) < 0) return KeyGlyph.Decrease; else return KeyGlyph.None;
    }

    /// <summary>
    /// 获取低两位的值
    /// </summary>
    /// <param name="symbol"></param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static Level2 GetLowTwoBits(this StatusSymbol symbol) => (Level2)((byte)symbol & 0b0000_0011);

    /// <summary>
    /// 获取高 16 位和低 16 位的值
    /// </summary>
    /// <param name="offset"></param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static (int x, int y) SplitHighLow(this RegionOffset offset) => ((int)((uint)offset >> 16), (int)((uint)offset & 0xffff));
}
