using System;

/// <summary>
/// The state of the taskbar progress bar (TBPFLAG).
/// </summary>
[Flags]
public enum TaskbarProgressState
{
    None = 0,
    Indeterminate = 1,
    Normal = 2,
    Error = 4,
    Paused = 8,
}
