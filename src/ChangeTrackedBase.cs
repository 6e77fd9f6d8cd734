/*
 * Stores values into caller-owned fields and raises change notifications, gated by validation,
 * equality checks, flags and a shared suspend counter. The typed SetIfChanged entry points first
 * decide equality, then SetAndNotify runs TrySet, which validates, assigns the field and decides
 * whether RaiseChanged fires. SetWithCallback follows the same path through SetAndInvoke but runs
 * a callback before notifying. SetWithComparer and NotifyIfValid never write a field and only
 * notify. BeginSuspend, TryResume and Freeze change _suspendCount, and notifications are withheld
 * while it is positive.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.Json.Serialization;
using System.Threading;
using System.Xml.Serialization;

/// <summary>
/// Base class for objects whose properties validate and notify changes, with support for suspending notifications.
/// </summary>
public abstract partial class ChangeTrackedBase : DispatcherBase, ISuspendableNotifier {
    /// <summary>
    /// A null validator counts as valid. An invalid value yields true only with AcceptInvalid, and
    /// callers then still store it; SkipValidation bypasses the validator entirely.
    /// </summary>
    protected virtual bool ValidateChange<T>(T value, T oldValue, Transformer<T, string> validator = null, NotifyFlags flags = NotifyFlags.None, string propertyName = null) {
        if ((flags & NotifyFlags.SkipValidation) == 0) {
            if (!Wrapper<string>.ToBool(validator != null ? validator.Invoke(value) : Wrapper<string>.FromBool(true))) {
                return (flags & NotifyFlags.AcceptInvalid) != 0;
            }
        }
        return true;
    }

    /// <summary>
    /// Override hook that can suppress notification after a value is stored; the base lets every
    /// change through.
    /// </summary>
    protected virtual bool ShouldNotifyChange<T>(T value, T oldValue, NotifyFlags flags = NotifyFlags.None, string propertyName = null) {
        return true;
    }

    protected internal bool SetIfChanged<T>(ref T field, T value, Transformer<T, string> validator = null, NotifyFlags flags = NotifyFlags.None, string propertyName = null) where T : struct, IEquatable<T> {
        // Force skips the equality test; otherwise an equal value returns false without validating
        // or touching the field.
        return ((flags & NotifyFlags.Force) != 0 || !field.Equals(value)) && SetAndNotify(ref field, value, validator, flags, propertyName, out _);
    }

    protected internal bool SetEnumIfChanged<T>(ref T field, in T value, Transformer<T, string> validator = null, NotifyFlags flags = NotifyFlags.None, string propertyName = null, uint reserved = 0u) where T : struct, Enum {
        // Same flow as SetIfChanged, with enum equality decided by FlagHelper.AreEqual.
        return ((flags & NotifyFlags.Force) != 0 || !FlagHelper.AreEqual(field, value)) && SetAndNotify(ref field, value, validator, flags, propertyName, out _);
    }

    protected internal bool SetClassIfChanged<T>(ref T field, T value, Transformer<T, string> validator = null, NotifyFlags flags = NotifyFlags.None, string propertyName = null, int reserved = 0) where T : class {
        // Two nulls are equal, and null against non-null is a change. Two distinct instances are
        // equal only when field implements IEquatable<T> and says so, so any other new instance
        // counts as a change.
        if ((flags & NotifyFlags.Force) == 0) {
            bool equal;
            if (field != null) {
                if (value != null) {
                    equal = ReferenceEquals(field, value) || (field is IEquatable<T> equatable && equatable.Equals(value));
                } else {
                    equal = false;
                }
            } else {
                equal = value == null;
            }

            if (equal) {
                return false;
            }
        }

        return SetAndNotify(ref field, value, validator, flags, propertyName, out _);
    }

    /// <summary>
    /// Returns whether the value was stored, independent of notified. RaiseChanged runs after the
    /// field already holds the new value, so handlers reading the property see it.
    /// </summary>
    internal bool SetAndNotify<T>(ref T field, T value, Transformer<T, string> validator, NotifyFlags flags, string propertyName, out bool notified) {
        bool result = TrySet(ref field, value, validator, flags, propertyName, out notified, out T oldValue);
        if (notified) {
            RaiseChanged(value, oldValue, flags, propertyName);
        }
        return result;
    }

    private bool TrySet<T>(ref T field, T value, Transformer<T, string> validator, NotifyFlags flags, string propertyName, out bool notify, out T oldValue) {
        notify = false;
        oldValue = field;
        if (!ValidateChange(value, oldValue, validator, flags, propertyName)) {
            return false;
        }

        field = value;
        // The field is already assigned here, so a Silent or suspended change is stored but
        // produces no event.
        notify = ShouldNotifyChange(value, oldValue, flags, propertyName)
            && (flags & NotifyFlags.Silent) == 0
            && ((flags & NotifyFlags.NotifyWhileSuspended) != 0 || !IsSuspended);
        return true;
    }

    protected internal bool SetWithCallback<T, TState>(ref T field, T value, Action<T, TState> callback, TState state, Transformer<T, string> validator = null, NotifyFlags flags = NotifyFlags.None, string propertyName = null) where T : IEquatable<T> {
        // Force always proceeds; otherwise two nulls are equal and null against a value is a
        // change.
        if ((flags & NotifyFlags.Force) != 0 || !(field == null ? value == null : value != null && field.Equals(value))) {
            return SetAndInvoke(ref field, value, callback, state, validator, flags, propertyName);
        }
        return false;
    }

    private bool SetAndInvoke<T, TState>(ref T field, T value, Action<T, TState> callback, TState state, Transformer<T, string> validator, NotifyFlags flags, string propertyName) {
        T oldValue = field;
        if (!ValidateChange(value, oldValue, validator, flags, propertyName)) {
            return false;
        }

        field = value;
        // The callback runs after the store and before any notification, and it runs even when the
        // change is Silent or notifications are suspended.
        callback.Invoke(value, state);
        if (ShouldNotifyChange(value, oldValue, flags, propertyName) && (flags & NotifyFlags.Silent) == 0) {
            if ((flags & NotifyFlags.NotifyWhileSuspended) != 0 || !IsSuspended) {
                RaiseChanged(value, oldValue, flags, propertyName);
            }
        }
        return true;
    }

    protected internal bool SetWithComparer<T>(T oldValue, T newValue, IEqualityComparer<T> comparer, Transformer<T, string> validator = null, string propertyName = null) {
        // Only compares and notifies; storing newValue is the caller's job. A null comparer falls
        // back to EqualityComparer<T>.Default.
        IEqualityComparer<T> equalityComparer = comparer ?? EqualityComparer<T>.Default;
        return !equalityComparer.Equals(oldValue, newValue) && NotifyIfValid(oldValue, newValue, validator, propertyName);
    }

    protected internal bool NotifyIfValid<T>(T oldValue, T newValue, Transformer<T, string> validator = null, string propertyName = null) {
        // The explicit validator runs first, then ValidateChange with External and no validator,
        // so an override can still reject the value.
        if (!(Wrapper<string>.ToBool(validator != null ? validator.Invoke(newValue) : Wrapper<string>.FromBool(true))
            && ValidateChange(newValue, oldValue, null, NotifyFlags.External, propertyName))) {
            return false;
        }

        // Unlike TrySet, Silent and NotifyWhileSuspended play no part here; only IsSuspended
        // blocks the event.
        if (ShouldNotifyChange(newValue, oldValue, NotifyFlags.External, propertyName) && !IsSuspended) {
            RaiseChanged(newValue, oldValue, NotifyFlags.External, propertyName);
        }
        return true;
    }

    [XmlIgnore]
    [JsonIgnore]
    [Browsable(false)]
    public bool IsSuspended {
        get {
            // A volatile read makes a counter changed on another thread visible; any positive
            // count, including the frozen int.MaxValue, means suspended.
            return Volatile.Read(ref _suspendCount) > 0;
        }
    }

    /// <summary>
    /// Suspends notifications permanently.
    /// </summary>
    protected void Freeze() {
        // int.MaxValue is the frozen marker, and TryResume refuses to decrement it.
        Volatile.Write(ref _suspendCount, int.MaxValue);
    }

    public CounterScope BeginSuspend(bool notifyOnResume) {
        // CheckResumed and notifyOnResume are handed to the scope; OnSuspendChanged runs after the
        // scope is created.
        CounterScope scope = CounterScope.Create(ref _suspendCount, new Func<bool, bool>(CheckResumed), notifyOnResume);
        OnSuspendChanged();
        return scope;
    }

    public CounterScope BeginSuspend() {
        return BeginSuspend(false);
    }

    protected virtual void OnSuspendChanged() {
    }

    public bool TryResume(bool notifyOnResume = false) {
        // Example: a count of 2 becomes 1 and returns false, and a count of 1 becomes 0 and
        // returns true, calling OnIdle when notifyOnResume is set; a count of 0 stays 0 and
        // returns true.
        if (Volatile.Read(ref _suspendCount) == int.MaxValue) {
            return false;
        }

        if (Volatile.Read(ref _suspendCount) > 0) {
            Interlocked.Decrement(ref _suspendCount);
        }

        return CheckResumed(notifyOnResume);
    }

    private bool CheckResumed(bool notifyOnResume) {
        // Shared by TryResume and the scopes from BeginSuspend; OnIdle fires only once the counter
        // is below 1 and the caller asked for it.
        bool resumed = Volatile.Read(ref _suspendCount) < 1;
        if (notifyOnResume && resumed) {
            OnIdle();
        }
        return resumed;
    }

    protected virtual void OnIdle() {
    }

    [Browsable(false)]
    public Type ConcreteType {
        get {
            return GetType();
        }
    }

    protected ChangeTrackedBase() {
    }
}
