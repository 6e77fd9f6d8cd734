using System;
using System.Collections.Generic;

/// <summary>
/// The outcome of a background run that TrayNotifier reports: which kind of notice (Lane), its message,
/// the errors or warnings collected, and the actions the dialog offers.
/// </summary>
public sealed class ResultInfo
{
    public Lane Lane { get; init; }

    public string Message { get; init; }

    public IReadOnlyList<string> Errors { get; init; } = Array.Empty<string>();

    public bool HasErrors => Errors.Count > 0;

    public bool HasWarnings => Errors.Count > 0;

    public bool HideDetails { get; init; }

    public string PrimaryAction { get; init; }

    public string SecondaryAction { get; init; }
}
