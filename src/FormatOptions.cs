/*
 * Flag set of formatting options that combine bitwise; None sets none.
 */
using System;

[Flags]
public enum FormatOptions
{
    None = 0,
    Compact = 1,
    PreferLabel = 2,
}
