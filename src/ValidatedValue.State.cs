using System.ComponentModel;

public partial class ValidatedValue<T>
{
    /// <summary>Checks a new value; null when the value is not validated.</summary>
    private readonly Transformer<T, string>? _validationNotness;

    /// <summary>The outcome of the last check (valid until a check fails).</summary>
    private Wrapper<string> _errorStatus = new(true, null);

    /// <summary>Whether the last value given failed its check.</summary>
    public bool HasErrors => !_errorStatus._isValid;
}
