/*
 * Builds, once at type initialization, a frozen map from each ByteKind value to the language names
 * on its mapping attribute, plus two case-insensitive reverse tables keyed by primary name and by
 * alternate name. Locale uses GetLanguageName to build culture names and GetLanguageCode to turn a
 * culture's two-letter name back into a ByteKind.
 */
using System;
using System.Collections.Frozen;

public static class LanguageCodes {
    public static readonly FrozenDictionary<ByteKind, LanguageEntry> languages
        = FlagHelper.MapAttributes<ByteKind, MappingAttribute, LanguageEntry>(
           static (e) => new(e));
    /// <summary>
    /// Indexes the map directly, so a value with no entry throws KeyNotFoundException.
    /// </summary>
    public static string GetLanguageName(ByteKind language)
        => languages[language].LanguageName;
    public static bool HasValue(ByteKind language)
        => language != default;
    public static readonly LookupTable<string, ByteKind> languagesByName = LookupTable<string, ByteKind>.From(languages.ToFrozenDictionary(
        keySelector: static (c) => c.Value.LanguageName,
        elementSelector: static (c) => c.Key,
        comparer: StringComparer.OrdinalIgnoreCase));

    public static readonly LookupTable<string, ByteKind> languagesByAlternateName = LookupTable<string, ByteKind>.From(languages.ToFrozenDictionary(
        keySelector: static (c) => c.Value.AlternateLanguageName,
        elementSelector: static (c) => c.Key,
        comparer: StringComparer.OrdinalIgnoreCase));
    /// <summary>
    /// A null or empty name returns fallback without any lookup; otherwise only the primary-name
    /// table is searched, never the alternate one.
    /// </summary>
    public static ByteKind GetLanguageCode(string? name, ByteKind fallback = default)
        => StringExtensions.IsEmpty(name) ? fallback : CollectionExtensions2.GetValueOrFallback(languagesByName, name!, fallback);
}
