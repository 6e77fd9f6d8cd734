using System;
using System.Runtime.CompilerServices;

public static partial class CoreUtilities
{
    /// <summary>
    /// 根据条件选择调用的方法并返回其结果
    /// </summary>
    /// <typeparam name="T1"></typeparam>
    /// <typeparam name="T2"></typeparam>
    /// <param name="value"></param>
    /// <param name="condition"></param>
    /// <param name="whenTrue"></param>
    /// <param name="whenFalse"></param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static T2 Choose<T1, T2>(this T1 value, Func<T1, bool> condition, Func<T1, T2> whenTrue, Func<T1, T2> whenFalse) => condition.Invoke(value) is false ? whenFalse.Invoke(value) : whenTrue.Invoke(value);
}
