global using ReactFlags = SubjectCreationOptions;

using System;

/// <summary>
/// Options of a subject (also named ReactFlags where a <see cref="ValidatedValue{T}"/> is made) (upper bits, given at creation) and its state (lowest three bits, see <see cref="SubjectBase{T}"/>).
/// </summary>
[Flags]
public enum SubjectCreationOptions
{
    Default = 0,
    IsCompleted = 1 << 0,
    IsFailure = 1 << 1,
    IsDisposed = 1 << 2,
    IsDefaultComparer = 1 << 3,
    ReportCompleteWhenReceiveError = 1 << 4,
    IncludeSubscriberCurrentValue = 1 << 5,
    CompleteOnDispose = 1 << 6,
}
