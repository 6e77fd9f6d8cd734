using System;

/// <summary>Names the message resource of an enum member (read by <see cref="EnumAttributes.GetResourceName{T}"/>).</summary>
[AttributeUsage(AttributeTargets.Field)]
public sealed class MessageAttribute(string resourceName) : Attribute
{
    public string ResourceName { get; } = resourceName;
}
