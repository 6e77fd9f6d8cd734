public sealed partial class DecimalSetting
{
    /// <summary>
    /// Passes every argument to the base constructor unchanged, adding Rank.Number last; proValue,
    /// enterpriseValue and weight take their defaults when omitted.
    /// </summary>
    public DecimalSetting(ushort type, string actionType, string actionId, string description,
        LabeledValue<Quantity> baseValue, LabeledValue<Quantity> standardValue,
        LabeledValue<Quantity>? proValue = default, LabeledValue<Quantity>? enterpriseValue = default,
        Weight weight = default)
        : base(type, actionType, actionId, description, baseValue, standardValue, proValue, enterpriseValue, weight, Rank.Number)
    {
    }
}
