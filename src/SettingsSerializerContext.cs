using System.Reflection;
using System.Text.Json.Serialization.Metadata;

/// <summary>
/// How settings types are (de)serialised: by reflection over their properties; a property whose JSON name is
/// empty is stored under its own member name, so that such properties don't collide.
/// </summary>
public static class SettingsSerializerContext
{
    private static IJsonTypeInfoResolver resolver;

    public static IJsonTypeInfoResolver Resolver => resolver ??= new DefaultJsonTypeInfoResolver { Modifiers = { NameEmptyProperties } };

    private static void NameEmptyProperties(JsonTypeInfo typeInfo)
    {
        foreach (JsonPropertyInfo property in typeInfo.Properties)
        {
            if (property.Name.Length == 0 && property.AttributeProvider is MemberInfo member)
                property.Name = member.Name;
        }
    }
}
