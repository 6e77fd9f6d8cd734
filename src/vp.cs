using System;

/// <summary>What the main window is created with: the application's services.</summary>
public sealed class vp
{
    public vp(IServiceProvider services)
    {
        Services = services;
    }

    public IServiceProvider Services { get; }
}
