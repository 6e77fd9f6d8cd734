/// <summary>
/// What happened to a navigation history (<see cref="ChangeArgs{T}"/>): <see cref="Moved"/> is a step to another entry, which the main window follows.
/// </summary>
public enum NavigationItemKind
{
    Moved = 0,
}
