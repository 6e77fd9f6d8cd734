using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.CompilerServices;

/// <summary>
/// A reactive value that can optionally validate the inner value.
/// </summary>
public partial class ValidatedValue<T> : BehaviorSubject<T>, IObservable<T>, IEnumerable, IComposable, IContextHandler, IEquatableValue<T>, IValueBinding<T>, IValueAccess<T>, IObserver<T>, INotifyPropertyChanged, INotifyDataErrorInfo, IDisposable {
    public ValidatedValue(T value, Transformer<T, string>? validationNotness = null, ReactFlags flags = ReactFlags.Default)
        : base(value, flags)
    {
        this._validationNotness = validationNotness;
    }

    /// <summary>
    /// Occurs when a property value changes.
    /// </summary>
    public event PropertyChangedEventHandler? PropertyChanged;

    /// <summary>
    /// Occurs when the validation errors have changed for a property or for the entire entity.
    /// </summary>
    public event EventHandler<DataErrorsChangedEventArgs>? ErrorsChanged;

    /// <param name="propertyName">The name of the property to retrieve validation errors for.</param>
    /// <returns>The validation errors for the property or entity.</returns>
    public IEnumerable GetErrors(string? propertyName) {
        return (propertyName == Strings.Lookup("") && !this._errorStatus._isValid)
            ? new string[] { this._errorStatus.ErrorMessage! }
            : Array.Empty<string>();
    }

    /// <summary>Validates a value.</summary>
    /// <returns>Whether the value is valid.</returns>
    protected sealed override bool ShouldPublish(T value, ref T field) {
        // validation...
        if (this._validationNotness is not null) {
            Wrapper<string> validation = this._validationNotness.Invoke(field);
            if (Wrapper<string>.AreDifferent(validation, _errorStatus)) {
                _errorStatus = validation;
                this.ErrorsChanged?.Invoke(this, ObjectBase.EmptyErrorsChangedArgs);
                this.PropertyChanged?.Invoke(this, ObjectBase.HasErrorsChangedArgs);
            }
            return validation._isValid;
        }

        return true;
    }

    /// <summary>Completes the value and releases resources.</summary>
    public void Dispose() {
        CompleteAll(R3.Result.Success, true);
        OnDispose();
    }

    /// <summary>
    /// Handles a change of the inner value.
    /// </summary>
    protected sealed override void OnValueChanged(T previousValue, T value) {
        PropertyChanged?.Invoke(this, ObjectBase.ValueChangedArgs);
    }

    protected virtual void OnDispose() { }

    /// <summary>
    /// Creates <seealso cref="ValidatedValue{T}"/> object with initial value <paramref name="value"/> without validation.
    /// </summary>
    /// <param name="value">Initial value of the property.</param>
    /// <returns>A wrapper <seealso cref="ValidatedValue{T}"/> with initial value <paramref name="value"/>.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static ValidatedValue<T> Create(T value) {
        return new ValidatedValue<T>(value, null, ReactFlags.Default);
    }
}
