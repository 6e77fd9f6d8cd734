using System.Windows.Forms;

/// <summary>The application's main view: its window.</summary>
public sealed class bzd
{
    public bzd(Form window)
    {
        Window = window;
    }

    public Form Window { get; }
}
