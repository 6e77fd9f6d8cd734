/// <summary>Where a navigation of the shell happens.</summary>
public sealed class NavContext
{
}
