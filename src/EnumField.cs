/*
 * Describes one enum member through its FieldInfo and caches the constant value, read once in the
 * constructor. Attribute lookup reads only the field's own custom attributes. Equality requires
 * both the member name and the value to match, so two names with the same value are different
 * fields.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

using static FlagHelper;

public readonly struct EnumField<TEnum> : IEquatableValue<TEnum>, IEquatable<EnumField<TEnum>>, IEquatable<TEnum>, ICacheable
	where TEnum : struct, Enum {
    readonly TEnum _value;
    readonly FieldInfo _field;

    public EnumField (FieldInfo field) {
	    // GetRawConstantValue returns the boxed underlying integer, and the runtime lets it unbox
	    // straight to the enum type.
	    _value = (TEnum)field.GetRawConstantValue();
	    _field = field;
    }

    /// <summary>
    /// Enum value described by the field.
    /// </summary>
    public TEnum Value => _value;

    /// <summary>
    /// Enum type <see cref="System.Reflection.FieldInfo"/> member.
    /// </summary>
    public FieldInfo Field => _field;

    /// <summary>
    /// Name of the described enum member.
    /// </summary>
    public string Name => Field.Name;

    /// <summary>
    /// Whether a field is described.
    /// </summary>
    public bool HasField => Field is not null;

	public bool TryGetAttribute<TAttribute>(out TAttribute? outAttribute, Func<TAttribute, bool>? predicate = default)
		where TAttribute : Attribute {
		// inherit is false, so attributes are read from this field only.
		var customAttributes = Field.GetCustomAttributes(typeof(TAttribute), false) as TAttribute[];

		// When a predicate is given but nothing matches, the first attribute of the type is still
		// returned rather than null. When there is no attribute at all, the result is null and the
		// method returns false.
		var customAttribute = (predicate is not null)
			                      ? customAttributes?.FirstOrDefault(predicate) ?? customAttributes?.FirstOrDefault() 
			                      : customAttributes?.FirstOrDefault();
		
		outAttribute = customAttribute;
		return outAttribute is not null;
	}

    public ulong Flags {
	    [MethodImpl(MethodImplOptions.AggressiveInlining)]
	    get;
    }

    public bool IsNone => Flags == 0ul;

    public bool IsSingleFlag => BitUtil.IsSingleBit(Flags);

    public bool Equals (EnumField<TEnum> other) {
	    return this.Name == other.Name && AreEqual(Value, other.Value);
    }

    public bool Equals (TEnum other) => AreEqual(this.Value, other);

    public override bool Equals (object? obj) {
	    return obj is EnumField<TEnum> enumField && Equals(enumField);
    }

    public static bool IsEqual (EnumField<TEnum> left, EnumField<TEnum> right) => left.Equals(right);
    public static bool IsNotEqual (EnumField<TEnum> left, EnumField<TEnum> right) => !left.Equals(right);

    public static TEnum ToValue (EnumField<TEnum> enumField) => enumField.Value;
    public static EnumField<TEnum> FromField (FieldInfo value) => new(value);
}
