using System;

/// <summary>
/// An item that stands for a point in time. Implementers give the date either as Date or through the
/// method; an item that gives neither is read through the stamp interfaces it has.
/// </summary>
public interface IDateSource
{
    DateTime Date => GetDate();

    DateTime GetDate() => this switch
    {
        IFixedStamp fixedStamp => fixedStamp.FixedStamp,
        IMoment moment => moment.Moment,
        IStamped stamped => stamped.Stamp,
        _ => throw new NotSupportedException(GetType().Name),
    };
}

/// <summary>
/// A date source whose date does not change.
/// </summary>
public interface IReadOnlyDateSource
{
}
