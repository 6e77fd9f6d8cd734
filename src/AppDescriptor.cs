using System;
using System.Reflection;

/// <summary>Describes the application: its name, how it runs (<see cref="Choice"/>) and its version.</summary>
public sealed class AppDescriptor
{
    public AppDescriptor(string name, Choice mode)
    {
        Name = name;
        Mode = mode;
        Version = (Assembly.GetEntryAssembly() ?? typeof(AppDescriptor).Assembly).GetName().Version ?? new Version(1, 0);
    }

    public string Name { get; }

    public Choice Mode { get; }

    /// <summary>The application's version.</summary>
    public Version Version { get; }
}
