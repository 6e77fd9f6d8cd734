using System;
using System.Collections.Immutable;
using System.Linq;

/// <summary>The declared members of an enum, in declaration order.</summary>
public static class EnumValues<TEnum> where TEnum : struct, Enum
{
    public static readonly ImmutableArray<EnumField<TEnum>> AllValuesAsEnums
        = FlagHelper.EnumInfo<TEnum>.Fields.Select(static f => new EnumField<TEnum>(f)).ToImmutableArray();
}
