using Avalonia;
using Avalonia.Controls.ApplicationLifetimes;

/// <summary>
/// The program's Avalonia application: its derived class builds the styles and resources in <see cref="InitializeComponentCore"/>.
/// The WinForms main window hosts the Avalonia views, so the application runs without a lifetime of its own.
/// </summary>
public abstract class MainApplication : Application
{
    public override void Initialize()
    {
        InitializeComponentCore();
    }

    protected abstract void InitializeComponentCore();
}
