using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Threading;

public static partial class CoreUtilities
{
    /// <summary>
    /// 在两个参数中选择返回值
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="value"></param>
    /// <param name="fallback"></param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static T PickFallback<T>(this T value, T fallback) where T : IComposable
    {
        if (value.IsAnother) return value;
        return fallback;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool TryGetNullable<T>(T? nullable, out T value) where T : struct
    {
        var hasValue = nullable.HasValue;
        value = hasValue ? nullable!.Value : default;
        return hasValue;
    }

    public static bool IsReferenceChanged<T>(T? previous, T? current, out T? result) where T : class
    {
        result = current;
        return !ReferenceEquals(previous, current);
    }

    /// <summary>
    /// 将最新值赋值给当前变量，并返回值是否发生变化
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="value"></param>
    /// <param name="target"></param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool SetIfChanged<T>(this T? value, [NotNullWhen(true)] ref T? target) where T : IEquatable<T>
    {
        var changed = !(value is null ? target is null : value.Equals(target));
        if (changed) target = value;
        return changed;
    }

    public static bool SetIfChangedWith<T>(this T? value, [NotNullWhen(true)] ref T? target, IEqualityComparer<T>? comparer = default)
    {
        var changed = !((comparer ?? EqualityComparer<T>.Default).Equals(value, target));
        if (changed) target = value;
        return changed;
    }

    /// <summary>
    /// 当 <paramref name="target"/> 未赋值时将 <paramref name="value"/> 赋值给它，并返回 <paramref name="target"/> 的当前值
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="value"></param>
    /// <param name="target"></param>
    /// <returns><paramref name="target"/> 未赋值时返回 <paramref name="value"/> 并让 <paramref name="target"/> 的值变成 <paramref name="value"/>，赋值后则返回 <paramref name="target"/></returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static T InitializeOnce<T>(T value, ref T target) where T : class
    {
        var current = Interlocked.CompareExchange(ref target, value, null);
        return current is { } ?
          current // 当变量 target 已经被赋值时立即返回 target 的当前值
        : value; // 先赋值给 target 再返回值
    }
}
