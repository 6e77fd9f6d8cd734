using System;

/// <summary>What the application does when it shuts down.</summary>
public class ShutdownHandler
{
    /// <summary>Run once when the application shuts down.</summary>
    public Action OnShutdown { get; set; }

    private bool done;

    public void Shutdown()
    {
        if (done)
            return;
        done = true;
        OnShutdown?.Invoke();
    }
}
