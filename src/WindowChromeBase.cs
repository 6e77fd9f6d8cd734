/// <summary>
/// Base of the program's windows that draw their own frame (<see cref="WindowChromeBehavior"/>).
/// </summary>
public class WindowChromeBase : Window
{
}
