using System;
using System.Runtime.CompilerServices;

public static partial class CoreUtilities
{
    /// <summary>
    /// 将值赋给输出参数，然后返回这个值
    /// </summary>
    /// <typeparam name="TSource"></typeparam>
    /// <param name="value"></param>
    /// <param name="result"></param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static TSource SetAndReturn<TSource>(this TSource value, out TSource result) where TSource : allows ref struct
    {
        result = value;
        return result;
    }

    /// <summary>
    /// 使用一个参数调用返回值始终为 <see langword="void"/> 的方法，然后返回这个方法的参数值
    /// </summary>
    /// <typeparam name="TSource"></typeparam>
    /// <param name="value"></param>
    /// <param name="action"></param>
    /// <returns></returns>
    public static TSource Tap<TSource>(this TSource value, Action<TSource> action)
    {
        action.Invoke(value);
        return value;
    }
}
