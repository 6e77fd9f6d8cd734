/// <summary>
/// Primary and Secondary modes; zero has no named member here.
/// </summary>
public enum RunMode : int
{
    Primary = 1,
    Secondary = 2,
}
