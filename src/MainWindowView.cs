using System.Windows.Forms;

/// <summary>The application's main view: its window.</summary>
public sealed class MainWindowView
{
    public MainWindowView(Form window)
    {
        Window = window;
    }

    public Form Window { get; }
}
