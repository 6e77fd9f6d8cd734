/*
 * Runs actions on the thread that first touches Default, through a hidden Control owned by the
 * single shared instance. Invoke runs the action synchronously, and inline when it is already on
 * that thread. Schedule and RunOnDispatcherAsync queue the action with BeginInvoke. Dispatcher and
 * UiScheduler both return that same instance. ThemeManager is separate static state that gives
 * forms a shared font.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Control = System.Windows.Forms.Control;

/// <summary>
/// The user interface's presets: the dispatcher and scheduler of the UI thread, and the manager that gives
/// forms the program's look.
/// </summary>
public sealed class ThemePresets : IInvokeDispatcher
{
    private static ThemePresets defaultPresets;
    private readonly Control marshal;

    private ThemePresets()
    {
        // Forcing the handle to exist on the creating thread matters: without it, InvokeRequired
        // reports false and BeginInvoke fails.
        marshal = new Control();
        marshal.CreateControl();
        _ = marshal.Handle;
    }

    /// <summary>The presets of the UI thread (created on first use, which must be on that thread).</summary>
    public static ThemePresets Default => defaultPresets ??= new ThemePresets();

    public static IInvokeDispatcher Dispatcher => Default;

    public static IScheduler UiScheduler => Default;

    public static ThemeManager Manager { get; } = new ThemeManager();

    public bool InvokeRequired => marshal.InvokeRequired;

    public void Invoke(Action action, DigitSymbol? priority = default, CancellationToken cancellationToken = default)
    {
        if (cancellationToken.IsCancellationRequested)
            return;
        if (marshal.InvokeRequired)
            marshal.Invoke(action);
        else
            action();
    }

    public void Schedule(Action action, DigitSymbol? symbol = default) => marshal.BeginInvoke(action);

    public Task RunOnDispatcherAsync(Action action, DigitSymbol? priority = default, CancellationToken cancellationToken = default)
    {
        // Continuations run asynchronously, so awaiters don't run inline inside the queued
        // callback.
        var completion = new TaskCompletionSource<object>(TaskCreationOptions.RunContinuationsAsynchronously);
        marshal.BeginInvoke(() =>
        {
            // The token is checked again when the callback runs, so cancelling while the work
            // waits in the queue gives a cancelled task.
            if (cancellationToken.IsCancellationRequested)
            {
                completion.TrySetCanceled(cancellationToken);
                return;
            }
            try
            {
                action();
                completion.TrySetResult(null);
            }
            catch (Exception exception)
            {
                completion.TrySetException(exception);
            }
        });
        return completion.Task;
    }

    /// <summary>
    /// The result must be a Task&lt;object&gt;, as the task RunOnDispatcherAsync returns is. The
    /// call blocks until that task finishes and rethrows its original exception.
    /// </summary>
    public object EndInvoke(IAsyncResult result) => ((Task<object>)result).GetAwaiter().GetResult();

    /// <summary>Gives forms the program's look.</summary>
    public sealed class ThemeManager
    {
        /// <summary>The font forms are shown in.</summary>
        public Font Font { get; set; } = SystemFonts.MessageBoxFont;

        public void ApplyTo(Form form)
        {
            if (form == null || Font == null)
                return;
            if (!form.Font.Equals(Font))
                form.Font = Font;
        }
    }
}
