/// <summary>
/// What happened to a navigation history (<see cref="ChangeArgs{T}"/>): <see cref="Moved"/> is a step to another entry, which the main window follows;
/// <see cref="Recorded"/> a place recorded (or the history reset or cleared) where the view already is.
/// </summary>
public enum NavigationItemKind
{
    Moved = 0,
    Recorded = 1,
}
