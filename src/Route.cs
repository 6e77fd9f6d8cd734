/// <summary>
/// Three sequential values with Default at zero, so default(Route) is Default.
/// </summary>
public enum Route
{
    Default = 0,
    First = 1,
    Second = 2,
}
