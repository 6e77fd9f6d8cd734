/// <summary>
/// A bool-valued tiered setting that shares one empty instance through EmptyFactory and Default,
/// and works out IsDisabled by comparing its four edition tiers against an unlabeled false.
/// </summary>
public class BoolSetting : TieredSetting<bool>, IDefaultable<BoolSetting>
{
    /// <summary>
    /// This is built once when the type is initialized, and every EmptyFactory or Default call
    /// returns this same object.
    /// </summary>
    private static readonly BoolSetting empty = new BoolSetting(0, null, Strings.Lookup(""), Strings.Lookup(""),
        LabeledValue<bool>.Create(false), LabeledValue<bool>.Create(false), LabeledValue<bool>.Create(false));

    public static BoolSetting EmptyFactory()
    {
        return empty;
    }

    public static BoolSetting Default => EmptyFactory();

    public BoolSetting(ushort type, string actionType, string actionId, string description, 
        LabeledValue<bool> baseValue, 
        LabeledValue<bool> standardValue, 
        LabeledValue<bool>? proValue = null, LabeledValue<bool>? enterpriseValue = null, Weight weight = default) 
        : base(type, actionType, actionId, description, baseValue, standardValue, proValue, enterpriseValue, weight, Rank.Bool)
    {

    }

    /// <summary>
    /// The comparison uses LabeledValue equality, so a false that carries a label does not count as
    /// off. The result is false only when base and standard are unlabeled false, pro is missing or
    /// unlabeled false, and enterprise is missing or unlabeled false. For example, base, standard
    /// and pro off with enterprise true gives true.
    /// </summary>
    public sealed override bool IsDisabled
    {
        get
        {
            var off = LabeledValue<bool>.Create(false);
            if (LabeledValue<bool>.IsEqual(BaseValue, off) && LabeledValue<bool>.IsEqual(StandardValue, off))
            {
                if (!ProValue.HasValue || LabeledValue<bool>.IsEqual(ProValue.Value, off))
                {
                    if (EnterpriseValue.HasValue)
                    {
                        return !LabeledValue<bool>.IsEqual(EnterpriseValue.Value, off);
                    }
                    return false;
                }
            }
            return true;
        }
    }
}
