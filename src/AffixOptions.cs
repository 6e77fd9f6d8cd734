using System;

/// <summary>
/// Which affixes of its measure a formatted number carries, and whether it is written with the invariant culture (NumberFormat2).
/// </summary>
[Flags]
public enum AffixOptions
{
    None = 0,
    Prefix = 1,
    Postfix = 2,
    Alternate = 4,
    Invariant = 8,
}
