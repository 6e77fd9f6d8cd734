using System.Collections.Generic;

/// <summary>
/// The outcome of a check: valid, or not valid with its error value.
/// </summary>
public readonly struct Wrapper<T>
{
    public readonly bool _isValid;

    public Wrapper(bool isValid, T errorMessage)
    {
        _isValid = isValid;
        ErrorMessage = errorMessage;
    }

    /// <summary>The error, when not valid.</summary>
    public T ErrorMessage { get; }

    public static Wrapper<T> FromBool(bool isValid) => new Wrapper<T>(isValid, default);

    public static bool ToBool(Wrapper<T> value) => value._isValid;

    public static bool AreDifferent(Wrapper<T> left, Wrapper<T> right)
        => left._isValid != right._isValid || !EqualityComparer<T>.Default.Equals(left.ErrorMessage, right.ErrorMessage);
}
