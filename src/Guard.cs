using System;

/// <summary>Argument checks.</summary>
public static class Guard
{
    /// <summary>Throws an <see cref="ArgumentNullException"/> for <paramref name="paramName"/> when <paramref name="value"/> is null.</summary>
    public static void NotNull(object value, string paramName, string message)
    {
        if (value is null)
            throw message is null ? new ArgumentNullException(paramName) : new ArgumentNullException(paramName, message);
    }
}
