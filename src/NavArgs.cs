/// <summary>What a navigation of the shell is about.</summary>
public sealed class NavArgs
{
}
