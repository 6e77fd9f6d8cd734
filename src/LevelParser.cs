using System;
using System.Diagnostics;
using Microsoft.Extensions.Logging;

/// <summary>
/// Reads a log level from its name or number, and starts helper programs.
/// </summary>
public static class LevelParser
{
    /// <summary>The level named by <paramref name="text"/> (a <see cref="LogLevel"/> name, case ignored), or <paramref name="fallback"/>.</summary>
    public static int Parse(string text, int fallback)
    {
        if (string.IsNullOrWhiteSpace(text))
            return fallback;
        text = text.Trim();
        if (int.TryParse(text, out int number))
            return number;
        return Enum.TryParse(text, true, out LogLevel level) && Enum.IsDefined(level) ? (int)level : fallback;
    }

    /// <summary>Starts the program or document at <paramref name="path"/>; waits for it to end when asked.</summary>
    public static bool TryStart(string path, out Process process, bool waitForExit)
    {
        process = null;
        if (string.IsNullOrEmpty(path))
            return false;
        try
        {
            process = Process.Start(new ProcessStartInfo(path) { UseShellExecute = true });
            if (waitForExit)
                process?.WaitForExit();
            return process != null;
        }
        catch (Exception)
        {
            return false;
        }
    }
}
