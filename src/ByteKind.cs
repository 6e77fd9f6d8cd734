/// <summary>Language code; members carry their ISO names in a <see cref="MappingAttribute"/> (read by <see cref="LanguageCodes"/>).</summary>
public enum ByteKind : byte
{
    None = 0,
    [Mapping("en", "eng", "", "", 0)]
    DefaultLanguage = 1,
}
