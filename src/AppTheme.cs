/// <summary>The application's theme.</summary>
public class AppTheme
{
}
