using System;

/// <summary>
/// Base of objects that hold something to release (a lock, a handle): Dispose releases it once,
/// the finalizer releases it when Dispose was not called.
/// </summary>
public abstract class SafeDisposable : IDisposable
{
    private int released;

    public bool IsReleased => released != 0;

    /// <summary>Releases what the object holds; disposing is false when called from the finalizer.</summary>
    protected abstract bool ReleaseHandle(bool disposing);

    public void Dispose()
    {
        if (System.Threading.Interlocked.Exchange(ref released, 1) == 0)
            ReleaseHandle(true);
        GC.SuppressFinalize(this);
    }

    ~SafeDisposable()
    {
        if (System.Threading.Interlocked.Exchange(ref released, 1) == 0)
            ReleaseHandle(false);
    }
}
