using System.Collections.Generic;
using System.ComponentModel;

/// <summary>
/// A change-tracked object that tells its property changes through <see cref="INotifyPropertyChanged"/>
/// (and <see cref="INotifyPropertyChanging"/> just before a property is set).
/// </summary>
public abstract class ObjectBase : ChangeTrackedBase, INotifyPropertyChanged, INotifyPropertyChanging
{
    public static readonly DataErrorsChangedEventArgs EmptyErrorsChangedArgs = new(string.Empty);

    public static readonly PropertyChangedEventArgs HasErrorsChangedArgs = new(nameof(INotifyDataErrorInfo.HasErrors));

    public static readonly PropertyChangedEventArgs ValueChangedArgs = new("Value");

    private PropertyChangingEventHandler propertyChanging;

    public event PropertyChangedEventHandler PropertyChanged;

    public event PropertyChangingEventHandler PropertyChanging
    {
        add => AddPropertyChangingHandler(value);
        remove => RemovePropertyChangingHandler(value);
    }

    protected virtual void AddPropertyChangingHandler(PropertyChangingEventHandler eventHandler) => propertyChanging += eventHandler;

    protected virtual void RemovePropertyChangingHandler(PropertyChangingEventHandler eventHandler) => propertyChanging -= eventHandler;

    /// <summary>The dispatcher the object's notifications go through.</summary>
    protected IInvokeDispatcher Dispatcher => CurrentDispatcher;

    private bool Notifies(NotifyFlags flags)
        => (flags & NotifyFlags.Silent) == 0 && ((flags & NotifyFlags.NotifyWhileSuspended) != 0 || !IsSuspended);

    protected override bool ValidateChange<T>(T value, T oldValue, Transformer<T, string> validator = null, NotifyFlags flags = NotifyFlags.None, string propertyName = null)
    {
        if (!base.ValidateChange(value, oldValue, validator, flags, propertyName))
            return false;
        if (propertyChanging is not null && Notifies(flags))
            propertyChanging(this, new PropertyChangingEventArgs(propertyName));
        return true;
    }

    protected override void RaiseChanged<T>(T value, T oldValue, NotifyFlags flags, string propertyName)
        => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

    /// <summary>Tells that <paramref name="propertyName"/> changed, unless <paramref name="flags"/> or a suspension keep it silent.</summary>
    protected void OnPropertyChanged(string propertyName, NotifyFlags flags)
    {
        if (Notifies(flags))
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>Sets a reference-type property and tells its change (see <see cref="ChangeTrackedBase.SetClassIfChanged{T}"/>).</summary>
    protected bool SetProperty<T>(ref T field, T value, Transformer<T, string> validator, NotifyFlags flags, string propertyName, int reserved) where T : class
        => SetClassIfChanged(ref field, value, validator, flags, propertyName, reserved);

    /// <summary>Sets a value-type property and tells its change (see <see cref="ChangeTrackedBase.SetIfChanged{T}"/>).</summary>
    protected bool SetValue<T>(ref T field, T value, Transformer<T, string> validator, NotifyFlags flags, string propertyName) where T : struct, System.IEquatable<T>
        => SetIfChanged(ref field, value, validator, flags, propertyName);
}
