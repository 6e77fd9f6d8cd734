using System;
using System.Collections.Frozen;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

/// <summary>
/// Flag arithmetic on any enum, and the attributes its members are tagged with.
/// </summary>
public static class FlagHelper
{
    private static ulong Bits<T>(T value) where T : struct, Enum
        => Unsafe.SizeOf<T>() switch
        {
            1 => Unsafe.As<T, byte>(ref value),
            2 => Unsafe.As<T, ushort>(ref value),
            4 => Unsafe.As<T, uint>(ref value),
            _ => Unsafe.As<T, ulong>(ref value),
        };

    private static T FromBits<T>(ulong bits) where T : struct, Enum
    {
        T value = default;
        switch (Unsafe.SizeOf<T>())
        {
            case 1: Unsafe.As<T, byte>(ref value) = (byte)bits; break;
            case 2: Unsafe.As<T, ushort>(ref value) = (ushort)bits; break;
            case 4: Unsafe.As<T, uint>(ref value) = (uint)bits; break;
            default: Unsafe.As<T, ulong>(ref value) = bits; break;
        }
        return value;
    }

    public static bool AreEqual<T>(T left, T right) => EqualityComparer<T>.Default.Equals(left, right);

    /// <summary>Whether all bits of <paramref name="flag"/> are set in <paramref name="value"/>.</summary>
    public static bool HasFlag<T>(T value, T flag) where T : struct, Enum => (Bits(value) & Bits(flag)) == Bits(flag);

    public static bool HasFlags<T>(T value, T flags) where T : struct, Enum => HasFlag(value, flags);

    public static bool IsSet<T>(T value, T flag) where T : struct, Enum => HasFlag(value, flag);

    /// <summary>Whether any bit of <paramref name="flags"/> is set in <paramref name="value"/>.</summary>
    public static bool HasAnyFlag<T>(T value, T flags) where T : struct, Enum => (Bits(value) & Bits(flags)) != 0;

    public static bool HasAny<T>(T value, T flags) where T : struct, Enum => HasAnyFlag(value, flags);

    public static bool HasAnyFlags<T>(T value, T flags) where T : struct, Enum => HasAnyFlag(value, flags);

    public static T AddFlag<T>(T value, T flag) where T : struct, Enum => FromBits<T>(Bits(value) | Bits(flag));

    public static T RemoveFlags<T>(T value, T flags) where T : struct, Enum => FromBits<T>(Bits(value) & ~Bits(flags));

    public static T RemoveFlag<T>(T value, T flag) where T : struct, Enum => RemoveFlags(value, flag);

    public static T ClearFlag<T>(T value, T flag) where T : struct, Enum => RemoveFlags(value, flag);

    /// <summary>Sets <paramref name="flag"/> when <paramref name="condition"/> holds, else clears it.</summary>
    public static T Set<T>(T value, bool condition, T flag) where T : struct, Enum
        => condition ? AddFlag(value, flag) : RemoveFlags(value, flag);

    /// <summary>Adds <paramref name="flag"/> when <paramref name="condition"/> holds, else leaves <paramref name="value"/> as it is.</summary>
    public static T SetFlagIf<T>(T value, bool condition, T flag) where T : struct, Enum
        => condition ? AddFlag(value, flag) : value;

    /// <summary>Parses member names (comma separated) or a number; <paramref name="fallback"/> when neither fits.</summary>
    public static T Parse<T>(string value, T fallback, bool ignoreCase, NumberStyles styles, IFormatProvider provider) where T : struct, Enum
    {
        if (string.IsNullOrWhiteSpace(value))
            return fallback;
        value = value.Trim();
        if (ulong.TryParse(value, styles, provider ?? CultureInfo.InvariantCulture, out ulong number))
            return FromBits<T>(number);
        if (!char.IsDigit(value[0]) && value[0] != '-' && value[0] != '+' && Enum.TryParse(value, ignoreCase, out T result))
            return result;
        return fallback;
    }

    /// <summary>Maps each member tagged with <typeparamref name="TAttribute"/> to what <paramref name="selector"/> makes of the attribute.</summary>
    public static FrozenDictionary<TEnum, TResult> MapAttributes<TEnum, TAttribute, TResult>(Func<TAttribute, TResult> selector)
        where TEnum : struct, Enum where TAttribute : Attribute
    {
        var map = new Dictionary<TEnum, TResult>();
        foreach (FieldInfo field in EnumInfo<TEnum>.Fields)
        {
            var value = (TEnum)field.GetValue(null)!;
            // A member may carry several (AllowMultiple): the first one counts.
            if (!map.ContainsKey(value) && field.GetCustomAttributes<TAttribute>(false).FirstOrDefault() is { } attribute)
                map.Add(value, selector(attribute));
        }
        return map.ToFrozenDictionary();
    }

    public static class EnumInfo<T> where T : struct, Enum
    {
        internal static readonly FieldInfo[] Fields = typeof(T).GetFields(BindingFlags.Public | BindingFlags.Static);

        /// <summary>The field declaring <paramref name="value"/> (the first one, when several share it), or null.</summary>
        public static FieldInfo GetMember(T value)
        {
            foreach (FieldInfo field in Fields)
            {
                if (AreEqual((T)field.GetValue(null)!, value))
                    return field;
            }
            return null;
        }

        public static class Attributes<TAttribute> where TAttribute : Attribute
        {
            /// <summary>The first <typeparamref name="TAttribute"/> of each member.</summary>
            public static readonly AttributeMap<T, TAttribute> Values = new(MapAttributes<T, TAttribute, TAttribute>(static a => a));
        }
    }

    public static class EnumAttributeCache<T> where T : struct, Enum
    {
        public static class Attributes<TAttribute> where TAttribute : Attribute
        {
            public static AttributeMap<T, TAttribute> Values => EnumInfo<T>.Attributes<TAttribute>.Values;
        }
    }

    /// <summary>Attributes by enum value; a member without one gives null.</summary>
    public sealed class AttributeMap<TEnum, TAttribute>(FrozenDictionary<TEnum, TAttribute> map)
        where TEnum : struct, Enum where TAttribute : Attribute
    {
        public TAttribute this[TEnum value] => map.GetValueOrDefault(value);

        public bool TryGetValue(TEnum value, out TAttribute attribute) => map.TryGetValue(value, out attribute);
    }
}
