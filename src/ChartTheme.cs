using Avalonia;
using Avalonia.Styling;

/// <summary>
/// The look the chart's crosshair labels follow: the application's dark theme, the platform and the compact axes.
/// </summary>
internal sealed class ChartTheme
{
    /// <summary>Whether the application shows the dark theme.</summary>
    public bool IsDarkMode => Application.Current?.ActualThemeVariant == ThemeVariant.Dark;

    /// <summary>Whether the program runs with the macOS look.</summary>
    public bool IsMacStyle => System.OperatingSystem.IsMacOS();

    /// <summary>Whether the horizontal axis is drawn compact.</summary>
    public bool IsCompactHorizontal { get; set; }

    /// <summary>Whether the vertical axis is drawn compact.</summary>
    public bool IsCompactVertical { get; set; }
}
