/*
 * Runs a callback after a delay without blocking the caller. The work is an async void local
 * function, so the caller gets no task and cannot await or observe completion.
 */
using System;
using System.Threading.Tasks;

public static partial class CoreUtilities
{
    /// <summary>
    /// 使用延迟调用方法
    /// </summary>
    /// <param name="value"></param>
    /// <param name="delay"></param>
    /// <param name="action"></param>
    /// <param name="options"></param>
    public static void RunAfterDelay<T>(this T value, TimeSpan delay, Action<T>? action, ConfigureAwaitOptions options = ConfigureAwaitOptions.ContinueOnCapturedContext)
    {
        async void step(T? state)
        {
            if (action is null) return;
            await Task.Delay(delay).ConfigureAwait(options);
            try
            {
                // Exceptions from the action are swallowed here so they cannot escape the async
                // void method.
                action(state!);
            }
            catch
            {
                // ignored
            }
        }

        step(value);
    }
}
