using System.Numerics;

public static class BitUtil
{
    /// <summary>
    /// Проверяет, что установлен ровно один бит.
    /// </summary>
    public static bool IsSingleBit(ulong value) => BitOperations.IsPow2(value);
}
