/*
 * Avalonia view that loads its XAML markup when it is constructed.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using System.Text.Json;

#nullable disable   /// This library has very bad nullable handling

public class MainView : BaseCommand
{
    public MainView() => InitializeComponent(true);

    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
            AvaloniaXamlLoader.Load(this);
    }
}
