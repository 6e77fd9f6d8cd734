/*
 * Wraps an optional CultureInfo in a value type that treats a null culture as the invariant
 * culture for formatting, naming, equality and hashing. It can be built from a culture, a name, an
 * LCID, or a ByteKind language with an optional Country region. The last two resolve names through
 * LanguageCodes and RegionCodes, and the same tables map the culture back to a ByteKind language
 * and a Country region.
 */
using System;
using System.Globalization;

/// <summary>Региональный контекст</summary>
public readonly struct Locale : IEquatable<Locale> {

    private readonly CultureInfo? culture;

    public static readonly CultureInfo InvariantLocale = CultureInfo.InvariantCulture;
    public static readonly CultureInfo InstalledUILocale = System.Globalization.CultureInfo.InstalledUICulture;

    /// <summary>
    /// A default-constructed Locale has a null field, so every member reads through this property
    /// rather than the field.
    /// </summary>
    private CultureInfo Culture
        => culture ?? InvariantLocale;

    public DateTimeFormatInfo DateTimeFormat
        => Culture.DateTimeFormat;

    public ByteKind LanguageCode
        => Culture?.TwoLetterISOLanguageName is { } name
        ? LanguageCodes.GetLanguageCode(name, ByteKind.DefaultLanguage)
        : ByteKind.DefaultLanguage;

    /// <summary>
    /// Neutral cultures carry no region, so they map to the default Country without a lookup.
    /// </summary>
    public Country Region
        => Culture is { IsNeutralCulture: false } current
        ? RegionCodes.GetRegion(current, default)
        : default;

    public Locale(CultureInfo? culture) {
        this.culture = culture;
    }
    public Locale(string name) {
        culture = new(name);
    }
    public Locale(int lcid) {
        culture = new(lcid);
    }
    /// <summary>
    /// The default ByteKind maps to the invariant culture; any other value passes its language name
    /// to the CultureInfo constructor, which throws CultureNotFoundException for a name it does not
    /// accept.
    /// </summary>
    public Locale(ByteKind language) : this
        (
           LanguageCodes.HasValue(language)
            ? new CultureInfo(LanguageCodes.GetLanguageName(language))
            : CultureInfo.InvariantCulture) { }
    /// <summary>
    /// The culture name is the language name, a hyphen and the region code; the region is looked up
    /// whenever the language has a value, even when it is the default Country.
    /// </summary>
    public Locale(ByteKind language, Country region) : this
        (
           LanguageCodes.HasValue(language)
            ? new CultureInfo(LanguageCodes.GetLanguageName(language) + '-' + RegionCodes.GetRegionName(region))
            : CultureInfo.InvariantCulture) { }
    public override string ToString()
        => Culture.Name;

    /// <summary>
    /// An object that is not a Locale is compared with the culture's own Equals, so a Locale can
    /// equal a CultureInfo with the same culture.
    /// </summary>
    public override bool Equals(object? obj)
        => obj is Locale other ? Equals(other) : Culture.Equals(obj);
    public override int GetHashCode()
        => Culture.GetHashCode();
    public bool Equals(Locale other)
        => Culture.Equals(other.Culture);

    public static Locale FromCultureInfo(CultureInfo? culture)
        => new(culture);
    public static CultureInfo? ToCultureInfo(Locale locale)
        => locale.Culture;
    public static Locale FromName(string name)
        => new(name);
    public static Locale FromLcid(int lcid)
        => new(lcid);
    public static Locale FromLanguage(ByteKind language)
        => new(language);
    public static Locale FromLanguageAndRegion((ByteKind Language, Country Region) pair)
        => new(pair.Language, pair.Region);
    /// <summary>
    /// Reorders the tuple so both pair shapes reach the same two-argument constructor.
    /// </summary>
    public static Locale FromRegionAndLanguage((Country Region, ByteKind Language) pair)
        => new(pair.Language, pair.Region);
}



/// <summary>
/// Exposes the mapping attribute's First value as the language name and its Second value as the
/// alternate name; these become the keys of the two reverse tables in LanguageCodes.
/// </summary>
public class LanguageEntry {

    private MappingAttribute mapping;
    public LanguageEntry(MappingAttribute mapping) {
        this.mapping = mapping;
    }
    public string LanguageName
        => mapping.First;
    public string AlternateLanguageName
        => mapping.Second;

    public override string ToString() => mapping.ToString();
}
