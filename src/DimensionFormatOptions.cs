using System;

/// <summary>
/// Options of DimensionPair.Format: invariant culture, and brackets around the second value.
/// </summary>
[Flags]
public enum DimensionFormatOptions
{
    None = 0,
    Invariant = 1,
    Bracketed = 2,
}

/// <summary>
/// Base of LocaleEntry: an entry of the locale lists.
/// </summary>
public interface ILocaleEntry
{
}
