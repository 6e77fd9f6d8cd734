/*
 * Holds a setting's value for up to four editions as LabeledValue entries, with Pro and Enterprise
 * optional and resolved by falling back to lower tiers. The indexer is the single lookup used by
 * FormatValue, GetDisplayText and GetFallbackText, and each renders the chosen entry in its own
 * way. The rank given at construction is returned as ValueType, and ValueFactory is exposed as the
 * IValueSelector selector.
 */
using System;
using System.Text.Json.Serialization;

public class TieredSetting<T0> : ProductRule, IValueSelector<T0>, IDisplayable, IMetadataHolder, INamedKey, IDefaultable2,
    ILabeledItem, IEditionTiered, IFallbackText, IValueSource3<ushort>, IEmitter<string>, IDisplayable2<ProductLevel>
{
    /// <summary>
    /// Fixed at construction. BoolSetting passes Rank.Bool, and ComparableSetting passes Number by
    /// default.
    /// </summary>
    readonly Rank valueType;

    public TieredSetting(ushort type, string actionType, string actionId, string description,
        LabeledValue<T0> baseValue, LabeledValue<T0> standardValue,
        LabeledValue<T0>? proValue = default, LabeledValue<T0>? enterpriseValue = default,
        Weight weight = default, Rank rank = Rank.Bool)
        : base(type, actionType, actionId, description, weight, default(ProductShape?), default(ProductShape?))
    {
        BaseValue = baseValue;
        StandardValue = standardValue;
        ProValue = proValue;
        EnterpriseValue = enterpriseValue;
        valueType = rank;
    }

    public sealed override Rank ValueType => valueType;

    public LabeledValue<T0> BaseValue { get; protected set; }

    public LabeledValue<T0> StandardValue { get; protected set; }

    public LabeledValue<T0>? ProValue { get; protected set; }

    public LabeledValue<T0>? EnterpriseValue { get; protected set; }

    public LabeledValue<T0> this[Digit edition]
    {
        get
        {
            // With ProValue and EnterpriseValue both null, Enterprise returns StandardValue. Any
            // Digit value not listed reads BaseValue.
            return edition switch {
                Digit.Standard => StandardValue,
                Digit.Pro => ProValue ?? StandardValue,
                Digit.Enterprise => EnterpriseValue ?? ProValue ?? StandardValue,
                _ => BaseValue
            };
        }
    }

    public override string FormatValue(Digit edition, string format = null, IFormatProvider provider = null)
    {
        return this[edition].FormatWith(format, provider);
    }

    public override string GetDisplayText(Digit edition)
    {
        // Uses the label only, so an unlabeled value gives "".
        return this[edition].Label ?? "";
    }

    public override string GetFallbackText(Digit edition, string format = null, IFormatProvider provider = null)
    {
        // Ignores the label and formats the raw value, giving "" when the value is null.
        T0 value = this[edition].Value;
        if (value is IFormattable formattable)
        {
            return formattable.ToString(format, provider) ?? "";
        }
        return value?.ToString() ?? "";
    }

    [JsonPropertyName("")]
    public Func<IValueSelector<T0>, object, T0> ValueFactory { get; set; }

    Func<IValueSelector<T0>, object, T0> IValueSelector<T0>.Selector => ValueFactory;
}
