using System;

/// <summary>Tags an enum member with a typed value (e.g. a packed resolution, see <see cref="RegionOffset"/>).</summary>
[AttributeUsage(AttributeTargets.Field)]
public sealed class BitRateAttribute<T>(T value) : Attribute
{
    public T Value { get; } = value;
}
