/*
 * Pairs an enum member's reflection data with an optional key and its BorderAttribute, giving
 * display text and a description for the member. GetEntries walks the values from EnumValues,
 * optionally filtered, and builds one entry per field. The constructor resolves the attribute once
 * and stores it, so DisplayName and Description only read fields. Equality combines the field with
 * the key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using static FlagHelper;

public readonly struct EnumEntry<TEnum> : IEquatableValue<TEnum>, IEmitter<string>, IEquatable<EnumField<TEnum>>,
	  IEquatable<EnumEntry<TEnum>>, IEquatable<TEnum>, ICacheable, IMetadataHolder, INamedKey, IDefaultable2,
	  ILabeledItem, IEditionTiered, IFallbackText
	where TEnum : struct, Enum {
    readonly EnumField<TEnum> _enumField;
    readonly BorderAttribute? _attribute;
    readonly string? _key;

    /// <summary>
    /// The lambda passes the descriptor's result for each field as the entry's key, and the third
    /// state as the attribute key used to pick a BorderAttribute.
    /// </summary>
    public static IEnumerable<EnumEntry<TEnum>> GetEntries (Func<EnumField<TEnum>, bool>? predicate = default,
	    Func<EnumField<TEnum>, string?>? getDescriptor = default, string? key = default)
		=> CoreUtilities.SelectWithTwoStates(
			predicate is not null ? EnumValues<TEnum>.AllValuesAsEnums.Where(predicate) : EnumValues<TEnum>.AllValuesAsEnums,
			(x, descriptor, k) => new EnumEntry<TEnum>(x, descriptor?.Invoke(x), k), getDescriptor, key);
    
    public EnumEntry (EnumField<TEnum> enumField, string? key = default, string? attributeKey = default) {
	    _enumField = enumField;
	    _key = key;
	    // With no attribute key, the first BorderAttribute is taken. With one, the attribute whose
	    // Key matches is taken, falling back to the first when none match. _attribute stays null
	    // when the member has none.
	    _ = enumField.TryGetAttribute<BorderAttribute>(out _attribute,
	                       predicate: StringExtensions.IsEmpty(attributeKey) ? null : attribute => attribute.Key == attributeKey);
    }

    public EnumField<TEnum> EnumField => _enumField;

    public TEnum Value => EnumField.Value;

    public FieldInfo Field => EnumField.Field;

    public BorderAttribute? Attribute => _attribute;

    public string? Key => _key;

    public string DisplayName => Attribute?.Name ?? Field.Name;

    string INamedKey.Key3 => Key;

    string ILabeledItem.Label => DisplayName;

    public string? Description => Attribute?.Description;

    public bool Equals (EnumEntry<TEnum> other) {
	    return EnumField.Equals(other.EnumField) && Key == other.Key;
    }

    public bool Equals (EnumField<TEnum> other) {
	    return EnumField.Equals(other);
    }

    public bool Equals (TEnum other) => AreEqual(Value, other);

    public override bool Equals (object? obj) {
	    return obj is EnumEntry<TEnum> entry && Equals(entry);
    }

    /// <summary>
    /// Hashes the field only, so entries that differ just by key collide, which stays consistent
    /// with Equals.
    /// </summary>
    public override int GetHashCode() {
	    return EnumField.GetHashCode();
    }

    public static bool IsEqual (EnumEntry<TEnum> left, EnumEntry<TEnum> right) => left.Equals(right);
    public static bool IsNotEqual (EnumEntry<TEnum> left, EnumEntry<TEnum> right) => !left.Equals(right);
    public static TEnum ToValue (EnumEntry<TEnum> entry) => entry.Value;
    public static EnumEntry<TEnum> FromField (FieldInfo field) => new(new EnumField<TEnum>(field), null, null);
}
