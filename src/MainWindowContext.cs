using System;

/// <summary>What the main window is created with: the application's services.</summary>
public sealed class MainWindowContext
{
    public MainWindowContext(IServiceProvider services)
    {
        Services = services;
    }

    public IServiceProvider Services { get; }
}
