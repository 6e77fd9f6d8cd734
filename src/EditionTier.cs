/// <summary>Whether the program runs as a trial or under a registered product code.</summary>
public enum EditionTier
{
    Trial,
    Registered,
}
