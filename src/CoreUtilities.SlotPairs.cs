using System;

public static partial class CoreUtilities
{
    /// <summary>
    /// 使用变量引用、检测的值和默认值创建 <see cref="SlotPair{T}"/>
    /// </summary>
    /// <typeparam name="TValue">变量类型</typeparam>
    /// <param name="value">检测的值</param>
    /// <param name="target">变量引用</param>
    /// <param name="defaultValue">默认值</param>
    public static SlotPair<TValue> CreateRefValue<TValue>(TValue value, ref TValue? target, TValue defaultValue) => new(ref target, value, defaultValue);

    /// <summary>
    /// 使用 <see cref="Enum"/> 变量引用和标记创建 <see cref="SlotPair{T}"/>
    /// </summary>
    /// <typeparam name="TValue">变量类型</typeparam>
    /// <param name="flags">检测的标记</param>
    /// <param name="target">变量引用</param>
    /// <param name="remove">是否同时移除标记</param>
    public static SlotPair<TValue> CreateEnumFlag<TValue>(TValue flags, ref TValue target, bool remove = false)
        where TValue : struct, Enum => new(ref target, FlagHelper.HasFlags(target, flags), remove ? FlagHelper.RemoveFlags(target, flags) : target);
}
