using System;

/// <summary>Prompt text of an enum member (read by <see cref="EnumAttributes.GetPromptText{T}"/>).</summary>
[AttributeUsage(AttributeTargets.Field)]
public sealed class PromptAttribute(string text) : Attribute
{
    public string Text { get; } = text;
}
