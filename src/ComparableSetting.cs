/*
 * A tiered setting over comparable values, ranked as Number unless told otherwise, that adds an
 * init-only Key2, which is serialized and also serves as the ILabeled Label2.
 */
using System;
using System.Text.Json.Serialization;

public class ComparableSetting<T0> : TieredSetting<T0>, ILabeled
    where T0 : IComparable<T0>
{
    public ComparableSetting(ushort type, string actionType, string actionId, string description,
        LabeledValue<T0> baseValue, LabeledValue<T0> standardValue,
        LabeledValue<T0>? proValue = default, LabeledValue<T0>? enterpriseValue = default,
        Weight weight = default, Rank rank = Rank.Number) 
        : base(type, actionType, actionId, description, baseValue, standardValue, proValue, enterpriseValue, weight, rank)
    {
    }

    [JsonPropertyName("")]
    public string Key2
    {
        get;
        init;
    }

    /// <summary>
    /// This is an explicit implementation, so Label2 is reachable only through an ILabeled
    /// reference.
    /// </summary>
    string ILabeled.Label2 => Key2;
}
