using System;

/// <summary>
/// Which affixes of its measure a formatted number carries (NumberFormat2).
/// </summary>
[Flags]
public enum AffixOptions
{
    None = 0,
    Prefix = 1,
    Postfix = 2,
    Alternate = 4,
}
