using System.Runtime.CompilerServices;

public static partial class CoreUtilities
{
    /// <summary>
    /// 获取 <see cref="StatusCode2"/> 的最高字节
    /// </summary>
    /// <param name="code"></param>
    /// <returns>最高字节</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static int GetHighByte(StatusCode2 code) => (int)code >> 24;

    /// <summary>
    /// 获取 <see cref="StatusCode2"/> 的次高字节
    /// </summary>
    /// <param name="code"></param>
    /// <returns>次高字节</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static PermissionFlags GetMiddleHighByte(StatusCode2 code) => (PermissionFlags)(byte)(0xFF & ((int)code >> 16));

    /// <summary>
    /// 获取 <see cref="StatusCode2"/> 的次低字节
    /// </summary>
    /// <param name="code"></param>
    /// <returns>次低字节</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static int GetMiddleLowByte(StatusCode2 code) => 0xFF & ((int)code >> 8);
}
