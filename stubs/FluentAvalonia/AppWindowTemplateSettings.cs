// Stand-in for FluentAvalonia.UI.Windowing.AppWindowTemplateSettings (FluentAvaloniaUI 2.x, Avalonia 11): settings object the window templates bind to.
using Avalonia;

namespace FluentAvalonia.UI.Windowing
{
    public class AppWindowTemplateSettings : AvaloniaObject
    {
    }
}
