public abstract partial class ChangeTrackedBase
{
    /// <summary>How many suspensions are open (<see cref="int.MaxValue"/> once frozen).</summary>
    private int _suspendCount;

    /// <summary>Called when a property was set and its change is to be notified; the base class tells nobody.</summary>
    protected virtual void RaiseChanged<T>(T value, T oldValue, NotifyFlags flags, string propertyName)
    {
    }
}
