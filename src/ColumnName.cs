/*
 * Wraps a column name string in a value type that renders it in square brackets for SQL and
 * compares, hashes and orders it by the raw string. ToString adds brackets only when the value is
 * not already enclosed in them, and FormatName and the SQL builders rely on that. Equality,
 * ordering and the comparison operators all route through ComparisonHelpers on Value.
 */
using System;


public struct ColumnName : IComparableValue<string>, System.IComparable<string>, System.IEquatable<string>, IComparableKey<ColumnName>, IComparableValue<ColumnName>,

System.IComparable<ColumnName>, System.IEquatable<ColumnName>, IComparableAdapter<ColumnName>, System.IComparable, IEquatableValue<string>, ICacheable {

	/// <summary>
	/// The name exactly as given. It may be null in a default instance and may already carry
	/// brackets.
	/// </summary>
	private readonly string value;

	public string Value => value;

	/// <summary>
	/// The null-conditional makes a default instance yield false instead of throwing, so this is
	/// true only for a non-null, non-empty value.
	/// </summary>
	public bool IsNotEmpty => Value?.Length > 0;

	/// <summary>
	/// Stores the text as is, with no trimming or validation.
	/// </summary>
	public ColumnName(string value) {
		this.value = value;
	}

	public static string FormatName(ColumnName column) => column.ToString();

	public static ColumnName FromString(string value) => new ColumnName(value);


	///<summary>
	///Вернет значение переменной ("db_field_name"), завернутое в квадратные скоби согласно формату фильтрации SQLite ("[db_field_name]"). Если значение переменной уже завернуто в квадратные скобки (например, "[db_field_name]"), повторение квадратных скобок выполнено не будет ("[db_field_name]")
	///</summary>
	public override string ToString() {
		// Example: "name" goes through EncloseIfMissing, while "[name]" is returned unchanged.
		if (!StringExtensions.IsEnclosed(Value, '[', ']')) {
			return StringExtensions.EncloseIfMissing(Value, Signature.SquareBrackets, true);
		}
		return Value;
	}

	///<summary>
	///Сравнит текущее значение с переданным <paramref name="obj" />
	///</summary>
	public override bool Equals(object obj) {
		// A boxed string does not match here even though Equals(string) exists, so object equality
		// holds only against another ColumnName.
		if (obj is ColumnName) {
			ColumnName other = (ColumnName)obj;
			return Equals(other);
		}
		return false;
	}

	///<summary>
	///Возвращает хэш-код для этого экземпляра (Value.GetHashCode())
	///</summary>
	public override int GetHashCode() => Value?.GetHashCode(StringComparison.Ordinal) ?? 0;

	/// <summary>
	/// A ColumnName or a string is compared on Value. Any other object, null included, returns -1,
	/// so this instance sorts first.
	/// </summary>
	public int CompareTo(object obj) {
		if (obj is ColumnName column) {
			return CompareTo(column);
		}
		string text = obj as string;
		if (text == null) {
			return -1;
		}
		return CompareTo(text);
	}

	public int CompareTo(string other) => ComparisonHelpers.CompareRefs<string>(Value, other);
	public bool Equals(string other) => ComparisonHelpers.EqualsRefs<string>(Value, other, true);

	public int CompareTo(ColumnName other) => ComparisonHelpers.CompareRefs<string>(Value, other.Value);
	public bool Equals(ColumnName other) => ComparisonHelpers.EqualsRefs<string>(Value, other.Value, true);

	/// <summary>
	/// Every operator delegates to Equals or CompareTo, so the operators follow exactly the same
	/// rules.
	/// </summary>
	public static bool operator ==(ColumnName left, ColumnName right) {
		return left.Equals(right);
	}

	public static bool operator !=(ColumnName left, ColumnName right) {
		return !left.Equals(right);
	}

	public static bool operator <(ColumnName left, ColumnName right) {
		return left.CompareTo(right) < 0;
	}

	public static bool operator <=(ColumnName left, ColumnName right) {
		return left.CompareTo(right) <= 0;
	}

	public static bool operator >(ColumnName left, ColumnName right) {
		return left.CompareTo(right) > 0;
	}

	public static bool operator >=(ColumnName left, ColumnName right) {
		return left.CompareTo(right) >= 0;
	}
}
