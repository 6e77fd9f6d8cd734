/// <summary>
/// How a cycle group (PageGroup) takes its value from its member cycles.
/// </summary>
public enum Stage3
{
    Automatic = 0,
    Longest = 1,
    Shortest = 2,
    Random = 3,
    Timed = 4,
    bpPrecise = Longest,
    bpApproximate = Shortest,
    bpSignalized = Random,
    bpNonSignalized = Timed,
}
