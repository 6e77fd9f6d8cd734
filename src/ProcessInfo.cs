using System.Diagnostics;

/// <summary>Facts about the running process.</summary>
public sealed class ProcessInfo
{
    private ProcessInfo()
    {
    }

    public static ProcessInfo Current { get; } = new ProcessInfo();

    /// <summary>Memory the process uses now, in bytes.</summary>
    public long WorkingSet
    {
        get
        {
            using Process process = Process.GetCurrentProcess();
            return process.WorkingSet64;
        }
    }
}
