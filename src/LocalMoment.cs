/*
 * Builds a moment's moon-phase category, moon age offset and slot in the constructor, then exposes
 * labels derived from that category. Ordering, equality and hashing all use only Offset, so two
 * moments with the same moon age are equal even when Moment differs.
 */
#pragma warning disable IDE1006
#pragma warning disable CS1591
#pragma warning disable CS0660
#pragma warning disable CS0661

/// <summary>
/// A moment with its moon phase category, phase offset and slot.
/// </summary>
public readonly struct LocalMoment : IComparable<LocalMoment>, IDateSource, IDefaultable2, ILabeledItem, IEditionTiered, IEquatable<LocalMoment>
{
    internal const int SlotsPerDay = 25;
    public LocalMoment(DateTime moment)
    {
        Zone = MoonPhaseCalculator.GetMoonPhase(moment, out double age);
        // Multiplies age by the seconds in a day, so age is taken as days.
        Offset = TimeSpan.FromSeconds(age * 86400);
        Moment = moment;
        // Splits the estimate into 25 slots; with an estimate of 29.5 and age 10, slotLength is
        // 1.18 and 10 / 1.18 ≈ 8.47 rounds to slot 8.
        double slotLength = DateTimeHelpers.MoonAgeEstimate(moment) / SlotsPerDay;
        // The clamp keeps Slot in 0 to 24 when the age reaches or passes the estimate and the
        // rounded ratio would be 25 or more.
        Slot = MathUtil.Clamp((int)double.Round(age / slotLength), 0, SlotsPerDay - 1);
    }
    internal EntryCategory Zone { get; }
    internal string ZoneName => EnumAttributes.GetDisplayName(Zone, null);
    string IDefaultable2.DefaultText => ZoneName;
    internal string ZoneAbbreviation => EnumAttributes.GetGroupName(Zone, null);
    string ILabeledItem.Label => ZoneAbbreviation;
    internal string OffsetText => TextFormatter.Describe(Zone);
    internal string FormatZoneLabel() => ZoneAbbreviation + Strings.Lookup(" ") + OffsetText;
    internal TimeSpan Offset { get; }
    public DateTime Moment { get; }
    internal int Slot { get; }
    public override string ToString() => ZoneName;
    /// <summary>
    /// Moment and Slot play no part in this ordering.
    /// </summary>
    public int CompareTo(LocalMoment other) => Offset.CompareTo(other.Offset);
    public bool Equals(LocalMoment other) => Offset.Equals(other.Offset);
    public override int GetHashCode() => Offset.GetHashCode();
    public static bool IsLessThan(LocalMoment left, LocalMoment right) => left.CompareTo(right) < 0;
    public static bool IsLessOrEqual(LocalMoment left, LocalMoment right) => left.CompareTo(right) <= 0;
    public static bool IsGreaterThan(LocalMoment left, LocalMoment right) => left.CompareTo(right) > 0;
    public static bool IsGreaterOrEqual(LocalMoment left, LocalMoment right) => left.CompareTo(right) >= 0;
    public static bool IsNotEqual(LocalMoment left, LocalMoment right) => !IsEqual(left, right);
    public static bool IsEqual(LocalMoment left, LocalMoment right) => left.Equals(right);
    public override bool Equals(object? obj) => obj is LocalMoment other && Equals(other);
}
#pragma warning restore CS0660
#pragma warning restore CS0661
#pragma warning restore CS1591
#pragma warning restore IDE1006
