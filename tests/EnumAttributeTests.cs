/*
 * Checks attributes read from enum members through the per-type lookup
 * FlagHelper.EnumInfo<T>.Attributes<A>.Values and through the EnumAttributes helpers, including
 * members with several attributes and values with none. It also checks flag setting, testing and
 * parsing, and conversion of numbers between bases.
 */
using Xunit;

public class EnumAttributeTests
{
    [Fact]
    public void BorderCaptionIsReadBackFromTheTaggedMember()
    {
        Assert.Equal("Torso Pitch Angle", FlagHelper.EnumInfo<OptionFlags>.Attributes<BorderAttribute>.Values[OptionFlags.Option02].Caption);
        Assert.Equal("Torso Roll Angle", EnumAttributes.GetAttributeOrDefault(OptionFlags.Option03).Caption);
    }

    [Fact]
    public void FileTypeMimeTypesAreReadBack()
    {
        Assert.Equal(new[] { "application/zip", "application/x-zip-compressed" },
            FlagHelper.EnumInfo<FileType>.Attributes<StringListAttribute>.Values[FileType.zip].Items);
        // A member without the attribute maps to null in Values rather than making the indexer
        // throw.
        Assert.Null(FlagHelper.EnumInfo<FileType>.Attributes<StringListAttribute>.Values[FileType.msi]);
    }

    [Fact]
    public void MemberWithSeveralAttributesGivesItsFirstOne()
    {
        // LogicGate members carry three [BorderAttribute]s each; the first names them.
        Assert.Equal("Logical NOT", EnumAttributes.GetDisplayName(LogicGate.Not));
        // The same first attribute is read here, now for its akvq field.
        Assert.Equal('!', EnumAttributes.GetAttributeOrDefault(LogicGate.Not).akvq);
        // With an empty key, the member with several attributes gives the attribute named
        // "Conjunction".
        Assert.Equal("Conjunction", EnumAttributes.FindAttributeByKey(LogicGate.Or, "").Name);
    }

    [Fact]
    public void KeyPicksAmongSeveralAttributesOnly()
    {
        // On a member with several attributes, a key that matches none of them gives null.
        Assert.Null(EnumAttributes.FindAttributeByKey(LogicGate.Or, "no such key"));
        // A single attribute is the member's whatever key is asked for.
        Assert.Equal("Torso Pitch Angle", EnumAttributes.FindAttributeByKey(OptionFlags.Option02, "no such key").Caption);
    }

    [Fact]
    public void UntaggedValueFallsBack()
    {
        // The value 99 matches no member, so its display name is the number's text, its
        // description is the given fallback, and the default attribute is built with the given
        // display name.
        Assert.Equal("99", EnumAttributes.GetDisplayName((LogicGate)99));
        Assert.Equal("fallback", EnumAttributes.GetDescription((LogicGate)99, "fallback"));
        Assert.Equal("name", EnumAttributes.GetAttributeOrDefault((LogicGate)99, "name").DisplayName);
    }

    [Fact]
    public void SetClearsAFlagButSetFlagIfOnlyAdds()
    {
        // Mask65 = Bit1 | Bit64 (the weekend days), Mask62 = Bit2..Bit32 (the working days).
        Assert.Equal(MarkerFlags.Bit1, FlagHelper.Set(MarkerFlags.Mask65, false, MarkerFlags.Bit64));
        // SetFlagIf with false leaves the value unchanged, while Set with false clears Bit64 and
        // leaves only Bit1.
        Assert.Equal(MarkerFlags.Mask65, FlagHelper.SetFlagIf(MarkerFlags.Mask65, false, MarkerFlags.Bit64));
        // HasFlag needs every asked bit, so Bit2 being absent makes it false; HasAnyFlag needs
        // one, and Bit64 is enough.
        Assert.False(FlagHelper.HasFlag(MarkerFlags.Mask65, MarkerFlags.Bit64 | MarkerFlags.Bit2));
        Assert.True(FlagHelper.HasAnyFlag(MarkerFlags.Mask65, MarkerFlags.Bit64 | MarkerFlags.Bit2));
        var styles = System.Globalization.NumberStyles.None;
        // Member names separated by a comma and the plain number text both parse to the same
        // combined value.
        Assert.Equal(MarkerFlags.Mask65, FlagHelper.Parse("Bit1, Bit64", MarkerFlags.Empty, true, styles, null));
        Assert.Equal(MarkerFlags.Mask65, FlagHelper.Parse("65", MarkerFlags.Empty, true, styles, null));
        // Text that is neither names nor a number gives back the supplied default, Bit2.
        Assert.Equal(MarkerFlags.Bit2, FlagHelper.Parse("not a flag", MarkerFlags.Bit2, true, styles, null));
    }

    [Fact]
    public void BaseConverterWritesEitherDigitAlphabetAndParsesDecimal()
    {
        // 255 in base 16 is FF, written with the primary digits. 1295 is 35 × 36 + 35, so in base
        // 36 it is two digits of 35, written "zz" with the other alphabet.
        Assert.Equal("FF", BaseConverter.ConvertBase("255", 10, 16));
        Assert.Equal("zz", BaseConverter.ConvertBase("1295", 10, 36, primaryDigits: false));
        Assert.Equal(1295L, BaseConverter.ParseBase("1295", 10));
    }
}
