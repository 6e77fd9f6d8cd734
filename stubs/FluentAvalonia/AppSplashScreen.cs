// Stand-in for FluentAvalonia.UI.Windowing.AppSplashScreen (FluentAvaloniaUI 2.x, Avalonia 11): the splash screen control a window shows while it starts; it shows its content.
using Avalonia.Controls;

namespace FluentAvalonia.UI.Windowing
{
    public class AppSplashScreen : ContentControl
    {
    }
}
