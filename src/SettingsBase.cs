/// <summary>Base of settings objects of a view.</summary>
public abstract class SettingsBase : ObjectBase
{
    /// <summary>Sets a value-type setting and tells its change.</summary>
    protected bool SetField<T>(ref T field, T value, Transformer<T, string> validator, NotifyFlags flags, string propertyName) where T : struct, System.IEquatable<T>
        => SetIfChanged(ref field, value, validator, flags, propertyName);

    /// <summary>Sets an enum setting and tells its change.</summary>
    protected bool SetFieldByRef<T>(ref T field, ref T value, Transformer<T, string> validator, NotifyFlags flags, string propertyName, uint reserved) where T : struct, System.Enum
        => SetEnumIfChanged(ref field, in value, validator, flags, propertyName, reserved);
}
