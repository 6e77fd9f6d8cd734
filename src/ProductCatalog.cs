using System;

/// <summary>
/// The product's settings per edition: which features and how much of them each edition grants
/// (Base, which the trial runs as, then Standard, Pro and Enterprise).
/// </summary>
public class ProductCatalog : SingletonBase<ProductCatalog>
{
    public static ProductCatalog ProductDefinitions => Instance;

    static readonly LabeledValue<bool> On = LabeledValue<bool>.Create(true);
    static readonly LabeledValue<bool> Off = LabeledValue<bool>.Create(false);

    ProductFilters productFilters;
    BoolSetting thresholdSetting, duplicateRule, primaryRule, policySetting, channelSetting, overrideSetting;
    BoolSetting waitingSetting, annualSetting, archiveSetting, limitSetting, mirrorSetting, regionSetting, zoneSetting, localeSetting,
        tierSetting, queueSetting, systemSetting, verboseSetting, middleSetting, oldSetting, currentSetting, pendingSetting, profileSetting, baseRule;
    BoolSetting batchSetting, holdSetting, finalSetting, defaultSetting, fallbackSetting;
    ComparableSetting<int> baseSetting, intervalSetting, quotaSetting, renewalWindow;

    /// <summary>Granted in every edition.</summary>
    BoolSetting Basic() => CreateBoolSetting(Strings.Lookup(""), On, On, On, On);

    /// <summary>Granted from the Standard edition on.</summary>
    BoolSetting Extended() => CreateBoolSetting(Strings.Lookup(""), Off, On, On, On);

    /// <summary>Granted from the Pro edition on.</summary>
    BoolSetting Advanced() => CreateBoolSetting(Strings.Lookup(""), Off, Off, On, On);

    ComparableSetting<int> Limit(int baseValue, int standardValue, int proValue, int enterpriseValue)
        => CreateIntSetting(LabeledValue<int>.Create(baseValue), LabeledValue<int>.Create(standardValue),
            LabeledValue<int>.Create(proValue), LabeledValue<int>.Create(enterpriseValue));

    public ProductFilters ProductFilters => productFilters ??= new ProductFilters(this);

    public BoolSetting ThresholdSetting => thresholdSetting ??= Basic();
    public BoolSetting DuplicateRule => duplicateRule ??= Basic();
    public BoolSetting PrimaryRule => primaryRule ??= Basic();
    public BoolSetting PolicySetting => policySetting ??= Basic();
    public BoolSetting ChannelSetting => channelSetting ??= Basic();
    public BoolSetting OverrideSetting => overrideSetting ??= Basic();

    public BoolSetting WaitingSetting => waitingSetting ??= Extended();
    public BoolSetting AnnualSetting => annualSetting ??= Extended();
    public BoolSetting ArchiveSetting => archiveSetting ??= Extended();
    public BoolSetting LimitSetting => limitSetting ??= Extended();
    public BoolSetting MirrorSetting => mirrorSetting ??= Extended();
    public BoolSetting RegionSetting => regionSetting ??= Extended();
    public BoolSetting ZoneSetting => zoneSetting ??= Extended();
    public BoolSetting LocaleSetting => localeSetting ??= Extended();
    public BoolSetting TierSetting => tierSetting ??= Extended();
    public BoolSetting QueueSetting => queueSetting ??= Extended();
    public BoolSetting SystemSetting => systemSetting ??= Extended();
    public BoolSetting VerboseSetting => verboseSetting ??= Extended();
    public BoolSetting MiddleSetting => middleSetting ??= Extended();
    public BoolSetting OldSetting => oldSetting ??= Extended();
    public BoolSetting CurrentSetting => currentSetting ??= Extended();
    public BoolSetting PendingSetting => pendingSetting ??= Extended();
    public BoolSetting ProfileSetting => profileSetting ??= Extended();
    /// <summary>All cycles, the user's own included.</summary>
    public BoolSetting BaseRule => baseRule ??= Extended();

    public BoolSetting BatchSetting => batchSetting ??= Advanced();
    public BoolSetting HoldSetting => holdSetting ??= Advanced();
    public BoolSetting FinalSetting => finalSetting ??= Advanced();
    public BoolSetting DefaultSetting => defaultSetting ??= Advanced();
    public BoolSetting FallbackSetting => fallbackSetting ??= Advanced();

    /// <summary>Profiles shown side by side.</summary>
    public ComparableSetting<int> BaseSetting => baseSetting ??= Limit(2, 5, 10, 999);
    /// <summary>Profiles kept.</summary>
    public ComparableSetting<int> IntervalSetting => intervalSetting ??= Limit(3, 10, 100, int.MaxValue);
    /// <summary>Icons chosen at once.</summary>
    public ComparableSetting<int> QuotaSetting => quotaSetting ??= Limit(1, 3, 10, int.MaxValue);
    /// <summary>Days before and after today that a view may show.</summary>
    public ComparableSetting<int> RenewalWindow => renewalWindow ??= Limit(30, 365, 3650, int.MaxValue);

    /// <summary>
    /// Whether the range lies within the days around today that the edition grants (<see cref="RenewalWindow"/>);
    /// <paramref name="renewed"/> is the part of the range within them. Tells the user when not (priority Normal or above).
    /// </summary>
    public bool TryRenew(DateTimeRange range, out DateTimeRange renewed, Priority priority = Priority.Normal, AccessOptions options = default)
    {
        int days = AccessChecker.ofm(RenewalWindow).akak;
        DateTime today = DateTime.Today;
        DateTime first = days >= (today - DateTime.MinValue).Days ? DateTime.MinValue : today.AddDays(-days);
        DateTime last = days >= (DateTime.MaxValue - today).Days ? DateTime.MaxValue : today.AddDays(days);
        bool allowed = range.Start >= first && range.End <= last;
        renewed = allowed ? range
            : new DateTimeRange(range.Start < first ? first : range.Start > last ? last : range.Start,
                range.End > last ? last : range.End < first ? first : range.End);
        if (!allowed && priority >= Priority.Normal)
        {
            AccessChecker.ShowRestricted(RenewalWindow, priority, options);
        }
        return allowed;
    }
}
