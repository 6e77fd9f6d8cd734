/// <summary>The answer of an access check: whether the edition allows it, and the value the edition grants.</summary>
public readonly struct Guard<T>
{
    internal Guard(bool allowed, T value)
    {
        Allowed = allowed;
        akak = value;
    }

    public bool Allowed { get; }

    /// <summary>The value the edition grants (a flag, a limit).</summary>
    public T akak { get; }

    public static bool IsTrue(Guard<T> guard) => guard.Allowed;

    public static bool IsGranted(Guard<T> guard) => guard.Allowed;

    public static bool IsAllowed(Guard<T> guard) => guard.Allowed;

    public static bool IsSuccess(Guard<T> guard) => guard.Allowed;

    public static bool Succeeded(Guard<T> guard) => guard.Allowed;

    public static bool Passed(Guard<T> guard) => guard.Allowed;

    public static bool Resolve(Guard<T> guard) => guard.Allowed;

    public static bool Check(Guard<T> guard) => guard.Allowed;

    public static bool Evaluate(Guard<T> guard) => guard.Allowed;

    public static bool ValueOf(Guard<T> guard) => guard.Allowed;

    public static bool Unwrap(Guard<T> guard) => guard.Allowed;

    public static bool Get(Guard<T> guard) => guard.Allowed;

    public static bool ogu(Guard<T> guard) => guard.Allowed;
}
