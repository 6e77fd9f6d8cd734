/*
 * Holds the fixed description of a catalog setting whose value depends on the edition. The
 * constructor stores the type number, action, text, weight and optional version bounds, and object
 * initializers set the init-only Level and Tag. Key3, Label, Value and DisplayValue only re-expose
 * other properties under other names. Subclasses supply the value type and the per-edition text
 * and formatting.
 */
using System;
using System.Text.Json.Serialization;

/// <summary>A setting of the product catalog whose value depends on the edition (<see cref="Digit"/>).</summary>
public abstract class ProductRule
{
    /// <summary>
    /// The version bounds are stored as given, and either may be null.
    /// </summary>
    protected ProductRule(ushort type, string actionType, string actionId, string description, Weight weight,
        ProductShape? minVersion, ProductShape? maxVersion)
    {
        Type = type;
        ActionType = actionType;
        ActionId = actionId;
        Description = description;
        Weight = weight;
        MinVersion = minVersion;
        MaxVersion = maxVersion;
    }

    [JsonPropertyName("")]
    public ushort Type { get; }

    [JsonPropertyName("")]
    public string ActionType { get; }

    [JsonPropertyName("")]
    public string ActionId { get; }

    [JsonPropertyName("")]
    public string Description { get; }

    public Weight Weight { get; }

    public ProductShape? MinVersion { get; }

    public ProductShape? MaxVersion { get; }

    /// <summary>
    /// Level is null unless an initializer sets it, and DisplayValue returns it as it is.
    /// </summary>
    public ProductLevel Level { get; init; }

    public string Tag { get; init; }

    public string Key3 => ActionId;

    public string Label => Description;

    /// <summary>The setting's type number.</summary>
    public ushort Value => Type;

    /// <summary>The edition level the setting belongs to.</summary>
    public ProductLevel DisplayValue => Level;

    public abstract Rank ValueType { get; }

    /// <summary>
    /// False unless a subclass overrides it.
    /// </summary>
    public virtual bool IsDisabled => false;

    public abstract string FormatValue(Digit edition, string format = null, IFormatProvider provider = null);

    public abstract string GetDisplayText(Digit edition);

    public abstract string GetFallbackText(Digit edition, string format = null, IFormatProvider provider = null);
}
