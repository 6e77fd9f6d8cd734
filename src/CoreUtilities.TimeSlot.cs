/*
 * Lets only one caller per interval claim a shared long slot, without locks, by using
 * compare-and-exchange to move it from last interval's count to the current one.
 */
using System;
using System.Threading;

public static partial class CoreUtilities
{
    /// <summary>
    /// 尝试在 <paramref name="interval"/> 时间间隔内更新 <paramref name="slot"/> 参数以标识达到某种目的（类似带有冷却时间的固定次数的限速器）
    /// </summary>
    /// <param name="interval"></param>
    /// <param name="slot"></param>
    /// <returns></returns>
    public static bool TryTakeTimeSlot(TimeSpan interval, ref long slot)
    {
        var previous = DateTimeHelpers.CountIntervals(DateTime.UtcNow.Subtract(interval), interval);
        var now = DateTimeHelpers.CountIntervals(DateTime.UtcNow, interval);
        // This succeeds only if the slot still holds last interval's count; once one caller has
        // stored now, later callers in the same interval see now and get false.
        var original = Interlocked.CompareExchange(ref slot, now, previous);
        // A slot older than previous gets a second compare-and-exchange from the value just read,
        // so among racing callers only one can advance it.
        return (original == previous) || ((original < previous) && (Interlocked.CompareExchange(ref slot, now, original) == original));
    }
}
