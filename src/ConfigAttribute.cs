using System;

/// <summary>
/// Marks a property of the application as a command-line option: the option is named after the property.
/// </summary>
[AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
public sealed class ConfigAttribute : Attribute
{
    public ConfigAttribute(string category, string description, string alias)
    {
        Category = category;
        Description = description;
        Alias = alias;
    }

    public string Category { get; }

    public string Description { get; }

    /// <summary>Extra name of the option; used when it is written as an option token (starts with '-' or '/').</summary>
    public string Alias { get; }

    /// <summary>False when the option is left off the command line.</summary>
    public bool IsEnabled { get; set; } = true;
}
