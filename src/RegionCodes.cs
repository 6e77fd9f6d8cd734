/*
 * Builds, once at type initialization, a frozen map from each Country to the codes on its
 * DisplayInfoAttribute, plus case-insensitive reverse tables by primary code and by alternate
 * code. GetRegion turns a specific CultureInfo into a Country by matching the text after the first
 * hyphen of its name, and falls back to the RegionInfo two-letter code when that match fails.
 * Locale calls GetRegion for its Region property and GetRegionName to build culture names. The
 * static arrays hold fixed Country groupings.
 */
using System;
using System.Collections.Frozen;
using System.Globalization;

public static class RegionCodes {
    public static readonly FrozenDictionary<Country, RegionEntry> regions
        = FlagHelper.MapAttributes<Country, DisplayInfoAttribute, RegionEntry>(static (info) => new(info));
    /// <summary>
    /// Indexes the map directly, so a Country with no entry throws KeyNotFoundException.
    /// </summary>
    public static string GetRegionName(Country region)
        => regions[region].RegionCode;

    /// <summary>
    /// Tries the cheaper path first: the part of the name after the hyphen is matched
    /// case-insensitively against region codes, so "fr-FR" is looked up as "FR". A RegionInfo is
    /// built only when that part is empty of a match, and fallback is returned when both fail.
    /// </summary>
    public static Country GetRegion
        (
           CultureInfo? culture,
           Country fallback = default)
    {
        if (culture is null || culture.IsNeutralCulture)
            return fallback;
        var region = Text2.PartitionFirst
            (
               Alphabets.ToSegment(culture.Name),
               "-",
               StringComparison.Ordinal,
               true
           ).Item2;
        if (region.IsEmpty)
            return fallback;

        // Looks up the span directly, so no substring is allocated for the match.
        var lookup = regionsByCode.GetAlternateLookup<ReadOnlySpan<char>>();
        if (lookup.TryGetValue(region.AsSpan(), out var code))
            return code;
        // TryGetRegionInfo sets info whenever it returns true, which is why the null-forgiving
        // operator holds here.
        if (TryGetRegionInfo(culture, out var info) && regionsByCode.TryGetValue(info!.TwoLetterISORegionName, out var code2))
            return code2;

        return fallback;
    }
    /// <summary>
    /// A null or neutral culture returns false before any RegionInfo is built, and any exception
    /// from the RegionInfo constructor is caught and reported as false.
    /// </summary>
    public static bool TryGetRegionInfo(CultureInfo? culture, out RegionInfo? region) {
        region = null;
        if (culture is null || culture.IsNeutralCulture)
            return false;
        try {
            region = new(culture.Name);
        } catch {
            return false;
        }
        return true;
    }
    /// <summary>
    /// Static initializers run in declaration order and this table reads regions, so regions must
    /// stay declared above both reverse tables.
    /// </summary>
    public static readonly LookupTable<string, Country> regionsByCode = LookupTable<string, Country>.From(regions.ToFrozenDictionary(
        keySelector: static (e) => e.Value.RegionCode,
        elementSelector: static (c) => c.Key,
        comparer: StringComparer.OrdinalIgnoreCase));

    /// <summary>
    /// Keyed by each entry's AlternateCode, which comes from the attribute's Description.
    /// </summary>
    public static readonly LookupTable<string, Country> regionsByName = LookupTable<string, Country>.From(regions.ToFrozenDictionary(
        keySelector: static (e) => e.Value.AlternateCode,
        elementSelector: static (c) => c.Key,
        comparer: StringComparer.OrdinalIgnoreCase));
    /// <summary>
    /// The arrays overlap: Cyprus, Malta and UnitedKingdom are also in LegacyRegionIds, Canada is
    /// also in AlternateRegionIds, and Australia and NewZealand are also in OtherRegionIds.
    /// </summary>
    public static readonly Country[] PrimaryRegionIds = [
        Country.AntiguaAndBarbuda, Country.Australia, Country.Bahamas, Country.Bangladesh,
        Country.Barbados, Country.Belize, Country.Botswana, Country.BruneiDarussalam, Country.Cameroon, Country.Canada, Country.Cyprus, Country.Dominica, Country.Fiji,
        Country.Ghana, Country.Grenada, Country.Guyana, Country.India, Country.Jamaica, Country.Kenya, Country.Kiribati,
        Country.Lesotho, Country.Malawi, Country.Malaysia,
        Country.Malta, Country.Mauritius, Country.Mozambique, Country.Namibia,
        Country.Nauru,
        Country.NewZealand, Country.Nigeria, Country.Pakistan, Country.PapuaNewGuinea, Country.Rwanda, Country.SaintKittsAndNevis,
        Country.SaintLucia, Country.SaintVincentAndTheGrenadines,
        Country.Samoa, Country.Seychelles, Country.SierraLeone,
        Country.Singapore,
        Country.SolomonIslands, Country.SouthAfrica,
        Country.SriLanka, Country.Eswatini, Country.Tanzania, Country.Tonga, Country.TrinidadAndTobago, Country.Tuvalu,
        Country.Uganda, Country.UnitedKingdom,
        Country.Vanuatu, Country.Zambia];
    /// <summary>
    /// Every member here, in the same order, also makes up the start of ExtendedRegionIds and
    /// FullRegionIds.
    /// </summary>
    public static readonly Country[] LegacyRegionIds = [
        Country.Austria,
        Country.Belgium, Country.Bulgaria,
        Country.Croatia, Country.Cyprus, Country.Czechia, Country.Denmark, Country.Estonia,
        Country.Finland, Country.France, Country.Germany,
        Country.Greece,
        Country.Hungary, Country.Ireland, Country.Italy,
        Country.Latvia, Country.Lithuania,
        Country.Luxembourg,
        Country.Malta,
        Country.Netherlands, Country.Poland,
        Country.Portugal,
        Country.Romania, Country.Slovakia, Country.Slovenia, Country.Spain, Country.Sweden,
        Country.UnitedKingdom];


    /// <summary>
    /// The first 28 entries repeat LegacyRegionIds in order, followed by eight more.
    /// </summary>
    public static readonly Country[] ExtendedRegionIds = [
        Country.Austria, Country.Belgium, Country.Bulgaria, Country.Croatia, Country.Cyprus, Country.Czechia, Country.Denmark, Country.Estonia, Country.Finland, Country.France, Country.Germany,
        Country.Greece, Country.Hungary, Country.Ireland, Country.Italy, Country.Latvia, Country.Lithuania, Country.Luxembourg, Country.Malta, Country.Netherlands, Country.Poland,
        Country.Portugal, Country.Romania, Country.Slovakia, Country.Slovenia, Country.Spain, Country.Sweden, Country.UnitedKingdom,
        Country.Iceland,
        Country.Norway,
        Country.Switzerland, Country.Serbia,
        Country.Albania,
        Country.NorthMacedonia, Country.BosniaAndHerzegovina,
        Country.Montenegro];
    /// <summary>
    /// Equals ExtendedRegionIds followed by Belarus, Ukraine and RussianFederation; each array is
    /// written out separately, so an edit to one list does not carry over to the others.
    /// </summary>
    public static readonly Country[] FullRegionIds = [
        Country.Austria, Country.Belgium, Country.Bulgaria, Country.Croatia, Country.Cyprus, Country.Czechia, Country.Denmark, Country.Estonia, Country.Finland, Country.France, Country.Germany,
        Country.Greece, Country.Hungary, Country.Ireland, Country.Italy, Country.Latvia, Country.Lithuania, Country.Luxembourg, Country.Malta, Country.Netherlands, Country.Poland,
        Country.Portugal, Country.Romania, Country.Slovakia, Country.Slovenia, Country.Spain, Country.Sweden, Country.UnitedKingdom,
        Country.Iceland,
        Country.Norway,
        Country.Switzerland, Country.Serbia,
        Country.Albania,
        Country.NorthMacedonia, Country.BosniaAndHerzegovina,
        Country.Montenegro,
        Country.Belarus, Country.Ukraine, Country.RussianFederation];
    public static readonly Country[] AlternateRegionIds = [
        Country.UnitedStates, Country.Canada,];
    public static readonly Country[] OtherRegionIds = [
        Country.Australia, Country.NewZealand];

}



/// <summary>
/// Reads the region code from the attribute's Summary and the alternate code from its Description;
/// these supply the keys of regionsByCode and regionsByName.
/// </summary>
public class RegionEntry {
    private readonly DisplayInfoAttribute info;
    public RegionEntry(DisplayInfoAttribute info) {
        this.info = info;
    }
    public string RegionCode
        => info.Summary;
    public string AlternateCode
        => info.Description;

    public override string ToString()
        => info.ToString();
}
