using System.Runtime.CompilerServices;

public static partial class CoreUtilities
{
    /// <summary>
    /// 将空指针 <see cref="bool"/> 类型变量转换成默认值
    /// </summary>
    /// <param name="value"></param>
    /// <param name="defaultValue"></param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool GetBoolOrDefault(this bool? value, bool defaultValue = false) => value.GetValueOrDefault(defaultValue);

    /// <summary>
    /// 判断 <see cref="bool"/> 类型是否不为 <see langword="true"/>
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsNotTrue(this bool? value) => value is not true;
}
