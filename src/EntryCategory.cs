/// <summary>
/// How a day reads: the phase of the moon cycle it falls in, and the marks a value gets in the grids and texts.
/// </summary>
public enum EntryCategory
{
    Zero = 0,
    Physical0,
    PhysicalUp,
    Hot,
    Heat,
    Creative,
    GrowthUp,
    Calm,
    Crit,
    Critical,
    Highlight,
    Mixed,
    Minimum,
    Maximum,
    Positive,
    Negative,
    Business,
    Threat,
}
