using System.ComponentModel;

/// <summary>
/// Пустой базовый класс.
/// </summary>
public abstract class DefaultBase
{
    /// <summary>
    /// This class declares no members, so derived types inherit only what object provides.
    /// </summary>
    protected DefaultBase()
    {
    }
}

/// <summary>
/// Базовый класс для собственных конвертеров типов.
/// </summary>
public abstract class CustomTypeConverter : TypeConverter
{
    /// <summary>
    /// Behaviour is whatever TypeConverter provides until a derived class overrides it.
    /// </summary>
    protected CustomTypeConverter()
    {
    }
}
