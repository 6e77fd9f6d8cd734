using System;

/// <summary>How a property change is validated and notified (see <see cref="ChangeTrackedBase"/>, <see cref="BusExtensions"/>).</summary>
[Flags]
public enum NotifyFlags
{
    None = 0,
    /// <summary>Set and notify even when the value is equal.</summary>
    Force = 1 << 0,
    /// <summary>The change was made outside the property (old and new value given).</summary>
    External = 1 << 1,
    /// <summary>Set without notifying.</summary>
    Silent = 1 << 2,
    /// <summary>Notify even while notifications are suspended.</summary>
    NotifyWhileSuspended = 1 << 3,
    /// <summary>Publish on the bus even when the value is equal.</summary>
    AlwaysPublish = 1 << 4,
    SkipValidation = 1 << 5,
    /// <summary>Take a value the validator rejects.</summary>
    AcceptInvalid = 1 << 6,
    /// <summary>Publish a change on the bus even when no notification was raised.</summary>
    NoticingNoVariance = 1 << 7,
}
