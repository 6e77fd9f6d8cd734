/*
 * Holds a current value and pushes each accepted new value to subscribers. OnNext lets
 * ShouldPublish veto or rewrite the value, then SubjectBase.TrySetValue stores and publishes it,
 * and only after that does OnValueChanged run.
 */
using System;
using System.Runtime.CompilerServices;
using R3;

public class BehaviorSubject<T> : SubjectBase<T>, IValueBinding<T>, IValueAccess<T>, IEquatableValue<T>, IObserver<T>
{
    public BehaviorSubject(T initialValue, SubjectCreationOptions creationOptions = SubjectCreationOptions.IsDefaultComparer) : base(initialValue, creationOptions) {}

    public void OnNext(T value)
    {
        // Captured before TrySetValue overwrites the field, so OnValueChanged receives the prior
        // value alongside the new one.
        var current = this.currentValue;
		if(ShouldPublish(current, ref value) && TrySetValue(value))
		{
			OnValueChanged(current, value);
        }
    }

    void IObserver<T>.OnCompleted()
    {
        Complete(Result.Success);
    }

    void IObserver<T>.OnError(Exception error)
    {
        PublishError(error);
    }

    protected virtual bool ShouldPublish(T currentValue, ref T value)
    {
        return true;
    }

    protected virtual void OnValueChanged(T currentValue, T value)
    {
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static T ValueOf(BehaviorSubject<T> self) => self.currentValue;
}
