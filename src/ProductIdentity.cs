using System;

/// <summary>Product information: the product's name and version.</summary>
public sealed class ProductIdentity
{
    public ProductIdentity(string name, Version version)
    {
        Name = name;
        Version = version;
    }

    public string Name { get; }

    public Version Version { get; }

    public override string ToString() => Name + " " + Version;
}
