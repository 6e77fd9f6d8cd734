/// <summary>
/// Exposes ThemePresets.Default as the default theme, typed as IInvokeDispatcher.
/// </summary>
public static class ThemeDefaults
{
    public static IInvokeDispatcher DefaultTheme => ThemePresets.Default;
}
