using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;

/// <summary>
/// A model kept as JSON: how it is serialised (resolver, options, strictness), its extra data, and the hooks
/// around reading and writing it.
/// </summary>
public abstract class JsonModel : ObjectBase
{
    /// <summary>How strictly stored JSON is read.</summary>
    public enum ResultMode
    {
        Default,
        Strict,
        Lenient,
    }

    protected virtual IJsonTypeInfoResolver JsonTypeResolver => JsonOptions.TypeInfoResolver ?? new DefaultJsonTypeInfoResolver();

    protected virtual JsonSerializerOptions JsonOptions => JsonSerializerOptions.Default;

    protected virtual ResultMode ResultKind => ResultMode.Default;

    /// <summary>Stored values that no property of the model reads.</summary>
    protected virtual Dictionary<string, Wrapper<string>> ExtensionData { get; set; }

    /// <summary>Type information used to write this model.</summary>
    protected JsonTypeInfo SerializerTypeInfo
    {
        get
        {
            var options = new JsonSerializerOptions(JsonOptions) { TypeInfoResolver = JsonTypeResolver };
            if (ResultKind == ResultMode.Strict)
                options.UnmappedMemberHandling = System.Text.Json.Serialization.JsonUnmappedMemberHandling.Disallow;
            return options.GetTypeInfo(GetType());
        }
    }

    public JsonTypeInfo JsonTypeInfo => SerializerTypeInfo;

    /// <summary>Saves the model where it belongs; false when it was not saved.</summary>
    public virtual bool SaveSettings() => false;

    /// <summary>Marks the model with the version that writes it.</summary>
    protected virtual void StampVersion()
    {
    }

    public virtual void OnSerializing() => StampVersion();

    public virtual void OnSerialized()
    {
    }

    public virtual void OnDeserializing()
    {
    }

    public virtual void OnDeserialized()
    {
    }

    /// <summary>Sets an enum setting and tells its change.</summary>
    protected bool SetPropertyRef<T>(ref T field, ref T value, Transformer<T, string> validator, NotifyFlags flags, string propertyName, uint reserved) where T : struct, System.Enum
        => SetEnumIfChanged(ref field, in value, validator, flags, propertyName, reserved);

    /// <summary>Sets a value-type setting and tells its change.</summary>
    protected bool SetProperty<T>(ref T field, T value, Transformer<T, string> validator, NotifyFlags flags, string propertyName) where T : struct, System.IEquatable<T>
        => SetValue(ref field, value, validator, flags, propertyName);

    /// <summary>Prepares the type's serialisation before first use.</summary>
    public static void Create()
    {
    }
}
