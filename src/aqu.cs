/*
 * Turns CLR values into SQL text for SQLite, and adds small value, error and text carrier types
 * along with vector interfaces. ObjectValue boxes any value, and ColumnValue pairs it with a
 * ColumnName. IValueFormatter's default methods build "name=value" fragments from those pairs and
 * pass each value to FormatRaw. ValueFormatterBase.ConvertToString holds the type dispatch shared
 * by ValueFormatter, which throws when no text results, and ParameterFormatter, which first
 * handles dates and byte buffers and finally quotes ToString. SqliteConnectionSettings builds a
 * connection string from its own properties and compares settings by value.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Json.Serialization;

/// <summary>
/// Boxes any value behind one type; every FromX factory goes through the constructor, so a nullable
/// argument with no value boxes to null and IsNull becomes true.
/// </summary>
public struct ObjectValue : IEquatableValue<object>
{
	/// <summary>
	/// Set only in the constructor; default(ObjectValue) holds null.
	/// </summary>
	readonly object value;

	public object Value => value;

	//нулевое ли значение?
	public bool IsNull => Value == null;

	public ObjectValue(object e)
	{
		this.value = e;
	}

	public static ObjectValue FromObject(object c) => new ObjectValue(c);

	public static ObjectValue FromString(string c) => new ObjectValue(c);

	public static ObjectValue FromBytes(byte[] c) => new ObjectValue(c);

	public static ObjectValue FromDateTime(DateTime c) => new ObjectValue(c);

	public static ObjectValue FromNullableDateTime(DateTime? c) => new ObjectValue(c);

	public static ObjectValue FromSByte(sbyte c) => new ObjectValue(c);

	public static ObjectValue FromNullableSByte(sbyte? c) => new ObjectValue(c);

	public static ObjectValue FromByte(byte c) => new ObjectValue(c);

	public static ObjectValue FromNullableByte(byte? c) => new ObjectValue(c);

	public static ObjectValue FromInt16(short c) => new ObjectValue(c);

	public static ObjectValue FromNullableInt16(short? c) => new ObjectValue(c);

	public static ObjectValue FromUInt16(ushort c) => new ObjectValue(c);

	public static ObjectValue FromNullableUInt16(ushort? c) => new ObjectValue(c);

	public static ObjectValue FromInt32(int c) => new ObjectValue(c);

	public static ObjectValue FromNullableInt32(int? c) => new ObjectValue(c);

	public static ObjectValue FromUInt32(uint c) => new ObjectValue(c);

	public static ObjectValue FromNullableUInt32(uint? c) => new ObjectValue(c);

	public static ObjectValue FromInt64(long c) => new ObjectValue(c);

	public static ObjectValue FromNullableInt64(long? c) => new ObjectValue(c);

	public static ObjectValue FromUInt64(ulong c) => new ObjectValue(c);

	public static ObjectValue FromNullableUInt64(ulong? c) => new ObjectValue(c);

	public static ObjectValue FromBoolean(bool c) => new ObjectValue(c);

	public static ObjectValue FromNullableBoolean(bool? c) => new ObjectValue(c);

	public static ObjectValue FromTimeSpan(TimeSpan c) => new ObjectValue(c);

	public static ObjectValue FromNullableTimeSpan(TimeSpan? c) => new ObjectValue(c);

	public static ObjectValue FromSingle(float c) => new ObjectValue(c);

	public static ObjectValue FromNullableSingle(float? c) => new ObjectValue(c);

	public static ObjectValue FromDouble(double c) => new ObjectValue(c);

	public static ObjectValue FromNullableDouble(double? c) => new ObjectValue(c);

	public static ObjectValue FromEnum(Enum c) => new ObjectValue(c);

	public static ObjectValue FromTextValue(TextValue c) => new ObjectValue(c);

	/// <summary>
	/// The shared ValueFormatter is tried first. When TryFormat reports no text, the value's own
	/// ToString is used, then the struct's default ToString, then "". For example, a Guid matches
	/// no branch of ConvertToString, so it falls through to Guid.ToString().
	/// </summary>
	public override string ToString()
	{
		if (!ValueFormatter.Instance.TryFormat(this.Value, out string formatted))
		{
			string text = this.Value?.ToString();
			if (text == null)
			{
				// For a struct this is the ValueType override, which returns the type name.
				text = base.ToString();
				if (text == null)
				{
					return "";
				}
			}
			return text;
		}
		return formatted;
	}
}

/// <summary>
/// Wraps a string so that every equality, hash and ordering goes through ordinal comparison by
/// UTF-16 code unit; for example, "B" sorts before "a" because 66 &lt; 97.
/// </summary>
public struct TextValue : IComparableValue<string>,
												IComparable<string>,
												IEquatable<string>,
												IOrderable<TextValue>,
												IComparableValue<TextValue>,
												IComparable<TextValue>,
												IEquatable<TextValue>,
												IComparableAdapter<TextValue>,
												IComparable,
												IEquatableValue<string>
{
	readonly string text;

	public string Text => text;

	public TextValue(string z)
	{
		text = z;
	}

	public override string ToString()
	{
		return this.Text;
	}

	public bool Equals(string X)
	{
		//сравниваем значения
		return string.Equals(this.Text, X, StringComparison.Ordinal);
	}

	public bool Equals(TextValue c) => Equals(c.Text);

	public int CompareTo(string other)
	{
		// CompareOrdinal orders a null string before any non-null one and treats two nulls as
		// equal, so a default TextValue sorts first.
		return string.CompareOrdinal(this.Text, other);
	}

	public int CompareTo(TextValue other)
	{
		return CompareTo(other.Text);
	}

	/// <summary>
	/// Only a boxed TextValue can match here; a boxed plain string returns false even though
	/// Equals(string) would accept the same characters.
	/// </summary>
	public override bool Equals(object obj)
	{
		if (obj is TextValue c)
		{
			return Equals(c.Text);
		}
		return false;
	}

	public override int GetHashCode()
	{
		// Ordinal hashing matches the ordinal Equals, so values that are equal hash equally; null
		// text hashes to 0.
		return this.Text?.GetHashCode(StringComparison.Ordinal) ?? 0;
	}

	public static TextValue FromString(string c) => new TextValue(c);

	public static string ToText(TextValue c) => c.Text;

	public static bool IsEqual(TextValue c, TextValue e) => c.Equals(e);

	public static bool IsNotEqual(TextValue c, TextValue e) => !IsEqual(c, e);

	public static bool IsLess(TextValue c, TextValue e) => c.CompareTo(e) < 0;

	public static bool IsLessOrEqual(TextValue c, TextValue e) => c.CompareTo(e) <= 0;

	public static bool IsGreater(TextValue c, TextValue e) => c.CompareTo(e) > 0;

	public static bool IsGreaterOrEqual(TextValue c, TextValue e) => c.CompareTo(e) >= 0;
}

/// <summary>
/// A column name paired with its value, consumed by the Format* defaults of IValueFormatter.
/// </summary>
public struct ColumnValue
{
	readonly ColumnName key;
	readonly ObjectValue value;

	public ColumnValue(ColumnName name, ObjectValue objectValue)
	{
		this.key = name;
		this.value = objectValue;
	}

	public ColumnName Key => this.key;

	public ObjectValue Value => this.value;

	/// <summary>
	/// The object is wrapped as it is, with no conversion; a null Item2 gives an ObjectValue whose
	/// IsNull is true.
	/// </summary>
	public static ColumnValue FromTuple((ColumnName, object) tuple)
	{
		return new ColumnValue(tuple.Item1, new ObjectValue(tuple.Item2));
	}
}

/// <summary>
/// Connection settings with value equality over IsEnabled, IsReadOnly, BusyTimeout and CacheSize.
/// These have getters only, so IsReadOnly stays false and BusyTimeout stays zero unless an
/// initializer is added; Instance is the shared default.
/// </summary>
public sealed class SqliteConnectionSettings : IEquatable<SqliteConnectionSettings>
{
	private Type EqualityContract => typeof(SqliteConnectionSettings);

	public static SqliteConnectionSettings Instance { get; } = new SqliteConnectionSettings();

	public bool IsEnabled { get; } = true;

	public bool IsReadOnly { get; }

	public TimeSpan BusyTimeout { get; }

	/// <summary>
	/// 2^20 pages' worth of bytes at StorageDefaults.PageSize each; the long literal keeps the
	/// multiplication out of int range.
	/// </summary>
	public FileSize CacheSize { get; } = FileSize.FromBytes(1048576L * StorageDefaults.PageSize);

	/// <summary>
	/// Builds the connection string by interpolation, where c's ToString supplies Data Source and e
	/// the Version. Foreign Keys is turned on only when c.Exists is false at call time. BusyTimeout
	/// is set on the connection object in whole milliseconds, so the cast truncates: 1.5 ms becomes
	/// 1.
	/// </summary>
	public SQLiteConnection CreateConnection(FileEntry c, int e = 3, bool o = false, string p = null)
	{
		string text = $"Data Source={c};Version={e};Foreign Keys={CoreUtilities.GetBoolText(!c.Exists, PhaseKind.Capitalized)};Read Only={CoreUtilities.GetBoolText(IsEnabled, PhaseKind.Capitalized)};Pooling={CoreUtilities.GetBoolText(IsReadOnly, PhaseKind.Capitalized)};Cache Size={CacheSize.Bytes};{((o ? "Password=" : "") + p)}";
		return new SQLiteConnection(text)
		{
			BusyTimeout = (int)BusyTimeout.TotalMilliseconds,
		};
	}

	/// <summary>
	/// PrintMembers always returns true, so a space always comes before the closing brace.
	/// </summary>
	public override string ToString()
	{
		StringBuilder stringBuilder = new StringBuilder();
		stringBuilder.Append("");
		stringBuilder.Append("{");
		if (PrintMembers(stringBuilder))
		{
			stringBuilder.Append(' ');
		}
		stringBuilder.Append('}');
		return stringBuilder.ToString();
	}

	private bool PrintMembers(StringBuilder o)
	{
		// Throws InsufficientExecutionStackException when little stack remains, which guards
		// against nested ToString calls recursing without bound.
		RuntimeHelpers.EnsureSufficientExecutionStack();
		o.Append("ReadOnly = ");
		o.Append(IsEnabled.ToString());
		o.Append("Pooling = ");
		o.Append(IsReadOnly.ToString());
		o.Append("BusyTimeout = ");
		o.Append(BusyTimeout.ToString());
		o.Append("Cache = ");
		o.Append(CacheSize.ToString());
		return true;
	}

	public static bool IsNotEqual(SqliteConnectionSettings left, SqliteConnectionSettings right)
	{
		return !AreEqual(left, right);
	}

	/// <summary>
	/// Two references to the same object, including two nulls, are equal. A null left with a
	/// non-null right gives false through the null-conditional; otherwise the instance Equals
	/// decides.
	/// </summary>
	public static bool AreEqual(SqliteConnectionSettings left, SqliteConnectionSettings right)
	{
		if ((object)left != right)
		{
			return left?.Equals(right) ?? false;
		}
		return true;
	}

	public override int GetHashCode()
	{
		// Starts from the contract type's hash and folds in each compared member with the
		// multiplier -1521134295; overflow wraps in the default unchecked context. It must cover
		// the same members Equals compares, so that equal settings hash alike.
		return (((((EqualityComparer<Type>.Default.GetHashCode(EqualityContract) * -1521134295) + EqualityComparer<bool>.Default.GetHashCode(IsEnabled)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(IsReadOnly)) * -1521134295 + EqualityComparer<TimeSpan>.Default.GetHashCode(BusyTimeout)) * -1521134295 + EqualityComparer<FileSize>.Default.GetHashCode(CacheSize));
	}

	public override bool Equals(object c)
	{
		return Equals(c as SqliteConnectionSettings);
	}

	/// <summary>
	/// The class is sealed, so the EqualityContract check only fails against null. Members are
	/// compared in order and the comparison stops at the first mismatch.
	/// </summary>
	public bool Equals(SqliteConnectionSettings c)
	{
		if ((object)this != c)
		{
			if (c != null && EqualityContract == c.EqualityContract && EqualityComparer<bool>.Default.Equals(IsEnabled, c.IsEnabled) && EqualityComparer<bool>.Default.Equals(IsReadOnly, c.IsReadOnly) && EqualityComparer<TimeSpan>.Default.Equals(BusyTimeout, c.BusyTimeout))
			{
				return EqualityComparer<FileSize>.Default.Equals(CacheSize, c.CacheSize);
			}
			return false;
		}
		return true;
	}
}

/// <summary>
/// A ref struct, so it lives only on the stack and cannot be boxed, captured or stored in a class
/// field. It only carries a builder, a Gauge and a formatter; a default instance has a null builder
/// and renders as "".
/// </summary>
public ref struct SqlBuilder<T0, T1> where T0 : IRecord
														where T1 : IEntity
{
	public readonly StringBuilder builder;
	public readonly Gauge context;
	public readonly IValueFormatter formatter;

	public SqlBuilder(StringBuilder builder, Gauge context, IValueFormatter formatter)
	{
		this.builder = builder;
		this.context = context;
		this.formatter = formatter;
	}

	public override string ToString()
	{
		return this.builder?.ToString() ?? "";
	}

	public static string Render(SqlBuilder<T0, T1> sqlBuilder)
	{
		return sqlBuilder.ToString();
	}
}

public static class StringBuilderHelper
{
	/// <summary>
	/// A non-null builder is returned unchanged and text is ignored. Otherwise a new builder is
	/// made, seeded with text when text is non-empty.
	/// </summary>
	public static StringBuilder CreateBuilder(StringBuilder builder = null, string text = null)
	{
		StringBuilder stringBuilder = builder;
		if (stringBuilder == null)
		{
			if (!string.IsNullOrEmpty(text))
			{
				return new StringBuilder(text);
			}
			stringBuilder = new StringBuilder();
		}
		return stringBuilder;
	}

}

/// <summary>
/// Implementers supply only FormatRaw; the rest are default interface methods, so they can be
/// called only through an IValueFormatter-typed reference, for example after casting
/// ValueFormatter.Instance.
/// </summary>
public interface IValueFormatter
{
	string FormatRaw(object c);

	string FormatValue(ObjectValue c)
	{
		return this.FormatRaw(c.Value);
	}

	string FormatName(ColumnName c)
	{
		return c.ToString();
	}

	/// <summary>
	/// An empty key gives "". The assignment inside the condition runs only for a non-null value,
	/// because &amp;&amp; short-circuits. When the formatted text equals the looked-up marker, or
	/// the value is null, the result takes the "name IS ..." form; otherwise it is "name=text", for
	/// example Age with 5 gives "Age=" followed by FormatRaw(5).
	/// </summary>
	string FormatCondition(ColumnValue e)
	{
		if (!e.Key.IsNotEmpty)
		{
			return "";
		}
		string text = this.FormatName(e.Key);
		string text2 = null;
		if (!e.Value.IsNull && (text2 = this.FormatValue(e.Value)) != Strings.Lookup("qpIgr"))
		{
			return text + "=" + text2;
		}
		return string.Format("{0} {1} {2}", text, "IS", Strings.Lookup("qpOgr"));
	}

	/// <summary>
	/// Unlike FormatCondition, a null value gets no IS form here and goes straight to FormatRaw.
	/// </summary>
	string FormatPair(ColumnValue c)
	{
		if (!c.Key.IsNotEmpty)
		{
			return "";
		}
		return this.FormatName(c.Key) + "=" + this.FormatValue(c.Value);
	}

	string FormatKey(ColumnValue c)
	{
		if (!c.Key.IsNotEmpty)
		{
			return "";
		}
		return this.FormatName(c.Key);
	}

	string FormatValueOnly(ColumnValue c)
	{
		if (!c.Key.IsNotEmpty)
		{
			return "";
		}
		return this.FormatValue(c.Value);
	}
}

public class ValueFormatter : ValueFormatterBase
{
	public static ValueFormatter Instance { get; } = new ValueFormatter();

	/// <summary>
	/// The out text is whatever ConvertToString produced, possibly null; the return value only
	/// reports whether StringExtensions.HasValue accepts it.
	/// </summary>
	public bool TryFormat(object value, out string text)
	{
		text = this.ConvertToString(value);
		return StringExtensions.HasValue(text);
	}

	/// <summary>
	/// Types that match no branch of ConvertToString, such as Guid or byte[], throw a
	/// FormatException that names the runtime type.
	/// </summary>
	public override string FormatRaw(object c)
	{
		string text = this.ConvertToString(c);
		if (text == null)
		{
			throw new FormatException($"{Strings.Lookup("ꅳꝶ겏觗ꀞ쏐犺")}{c?.GetType()}'");
		}
		return text;
	}
}

public abstract class ValueFormatterBase : IValueFormatter
{
	public abstract string FormatRaw(object value);

	/// <summary>
	/// Branches run top to bottom, and the first match wins. string, DateTime, bool, decimal and
	/// the integer and float types all implement IConvertible, so they must come before the
	/// IConvertible branch to get their specific formatting. A string is quoted with a different
	/// third argument than the generic IConvertible path. TextValue is returned raw, without
	/// quoting.
	/// </summary>
	protected string ConvertToString(object value)
	{
		if (value == null)
		{
			return Strings.Lookup("栏刷攝弻怍聟");
		}
		if (value is string text)
		{
			return SqlFragments.QuoteString(text, 0, false, true);
		}
		if (value is TextValue textValue)
		{
			return textValue.Text;
		}
		if (value is DateTime dateTime)
		{
			return SqlFragments.FormatDateTime(dateTime, SuffixLevel.Milliseconds);
		}
		// UnixMillis is converted to a DateTime first, so it prints exactly like an equal
		// DateTime.
		if (value is UnixMillis millis)
		{
			return SqlFragments.FormatDateTime(UnixMillis.ToDateTime(millis), SuffixLevel.Milliseconds);
		}
		if (value is TimeSpan timeSpan)
		{
			return SqlFragments.FormatTimeSpan(timeSpan, false);
		}
		if (value is bool flag)
		{
			return SqlFragments.FormatBoolean(flag);
		}
		if (value is int num)
		{
			return SqlFragments.FormatInteger<int>(num, false);
		}
		if (value is long num2)
		{
			return SqlFragments.FormatInteger<long>(num2, false);
		}
		if (value is short num3)
		{
			return SqlFragments.FormatInteger<short>(num3, false);
		}
		if (value is double num4)
		{
			return SqlFragments.FormatFloat<double>(num4, false, 2);
		}
		if (value is float num5)
		{
			return SqlFragments.FormatFloat<float>(num5, false, 2);
		}
		if (value is decimal num6)
		{
			return SqlFragments.FormatDecimal(num6, false, 2);
		}
		if (value is ulong num7)
		{
			return SqlFragments.FormatInteger<ulong>(num7, false);
		}
		if (value is uint num8)
		{
			return SqlFragments.FormatInteger<uint>(num8, false);
		}
		if (value is ushort num9)
		{
			return SqlFragments.FormatInteger<ushort>(num9, false);
		}
		if (value is byte b)
		{
			return SqlFragments.FormatInteger<byte>(b, false);
		}
		if (value is sbyte b2)
		{
			return SqlFragments.FormatInteger<sbyte>(b2, false);
		}
		if (value is Enum enumValue)
		{
			return SqlFragments.QuoteString(enumValue.ToString(), 0, true, true);
		}
		// Catches the remaining IConvertible types, for example char, and quotes their ToString
		// text.
		if (value is IConvertible convertible)
		{
			return SqlFragments.QuoteString(convertible.ToString(), 0, true, true);
		}
		if (value is ColumnName columnName)
		{
			return columnName.ToString();
		}
		// A null result tells ValueFormatter.FormatRaw to throw and ParameterFormatter to quote
		// ToString instead.
		return null;
	}
}

/// <summary>
/// Handles parameter-side types before the shared dispatch: DateTime, UnixMillis and the three
/// byte-buffer shapes go through SqliteHelpers. Anything else uses ConvertToString and, if that
/// gives null, the quoted ToString, so byte[] succeeds here where ValueFormatter would throw.
/// </summary>
public class ParameterFormatter : ValueFormatterBase
{
	public static readonly ParameterFormatter Instance = new ParameterFormatter();

	public override string FormatRaw(object X)
	{
		// Intercepted here so that dates use SqliteHelpers.FormatDate with SuffixLevel.None
		// instead of the millisecond formatting in ConvertToString.
		if (X is DateTime dateTime)
		{
			return SqliteHelpers.FormatDate(dateTime, SuffixLevel.None);
		}
		if (X is UnixMillis millis)
		{
			return SqliteHelpers.FormatDate(UnixMillis.ToDateTime(millis), SuffixLevel.None);
		}
		if (X is byte[] array)
		{
			return SqliteHelpers.FormatBytes(array, true);
		}
		if (X is ReadOnlyMemory<byte> readOnlyMemory)
		{
			return SqliteHelpers.FormatReadOnlyBytes(readOnlyMemory, true);
		}
		if (X is Memory<byte> memory)
		{
			return SqliteHelpers.FormatMemoryBytes(memory, true);
		}
		return this.ConvertToString(X) ?? SqlFragments.QuoteString(X.ToString(), 0, true, true);
	}
}

public partial struct ValueWithError<T0> : IEquatableValue<T0>,
												IComposable,
												IFallbackText,
												IDefaultable2,
												IEditionTiered,
												IFormattableText,
												IDisplayable,
												IFlagFormattable,
												IFormattable,
												IValueSource2<string>,
												IEquatable<ValueWithError<T0>>,
												IEquatable<ErrorInfo>,
												IFromTuple<T0, ValueWithError<T0>>
{
	/// <summary>
	/// Pairs a value with an ErrorInfo. Equals, IsEqual and IsNotEqual compare only the error part
	/// and never the value, so two instances holding different values but the same error are equal.
	/// </summary>
	readonly T0 value;
	readonly ErrorInfo error;

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public ValueWithError(T0 c, string e, string o = null)
	{
		this.value = c;
		this.error = new ErrorInfo(e, o);
	}

	public T0 Value13 => this.value;

	public bool HasError { get; }

	public string Code { get; }

	public string Message { get; }

	/// <summary>
	/// Forwards to the stored error's text, not to an independent property.
	/// </summary>
	public string Text => this.error.Text;

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public bool Equals(ValueWithError<T0> other)
	{
		return ErrorInfo.AreEqual(this.error, other.error);
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public bool Equals(ErrorInfo c)
	{
		return ErrorInfo.AreEqual(this.error, c);
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public override bool Equals(object c)
	{
		if (c is ValueWithError<T0> c2)
		{
			return Equals(c2);
		}
		if (c is ErrorInfo c3)
		{
			return Equals(c3);
		}
		return false;
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public override int GetHashCode()
	{
		return (this.Code?.GetHashCode(StringComparison.Ordinal) ?? 0) ^ (this.Text?.GetHashCode(StringComparison.Ordinal) ?? 0);
	}

	public override string ToString()
	{
		return this.Message;
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool IsEqual(ValueWithError<T0> c, ValueWithError<T0> e)
	{
		return c.Equals(e);
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool IsNotEqual(ValueWithError<T0> c, ValueWithError<T0> e)
	{
		return !c.Equals(e);
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static T0 GetValue(ValueWithError<T0> item)
	{
		return item.Value13;
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static ErrorInfo GetError(ValueWithError<T0> item)
	{
		return item.error;
	}
}

/// <summary>
/// An error code with optional text. Description joins them as "code: text", so ("E1", "bad") gives
/// "E1: bad"; when StringExtensions.IsEmpty(Text) holds, it is just Code.
/// </summary>
public struct ErrorInfo : IComposable,
										IFallbackText,
										IDefaultable2,
										IEditionTiered,
										IFormattableText,
										IDisplayable,
										IFlagFormattable,
										IFormattable,
										IValueSource2<string>,
										IEquatable<ErrorInfo>,
										IOperationFactory<(string, string), ErrorInfo>,
										IOperationFactory<string, ErrorInfo>,
										IDefaultable<ErrorInfo>
{
	/// <summary>
	/// Code "" and no text; returned both by Empty and by the IDefaultable default.
	/// </summary>
	private static readonly ErrorInfo empty = new ErrorInfo("", null);

	readonly string code;
	readonly string text;

	public static ErrorInfo Empty => empty;

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public ErrorInfo(string code, string c = null)
	{
		this.code = code;
		this.text = c;
	}

	public bool IsComplete => StringExtensions.IsEmpty(Code) && StringExtensions.IsEmpty(Text);

	public string Code => code;

	public string Text => text;

	public string Description => !StringExtensions.IsEmpty(Text) ? (Code + ": " + Text) : Code;

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public bool Equals(ErrorInfo c)
	{
		// String == is ordinal and treats two nulls as equal, so both parts must match exactly.
		if (Code == c.Code)
		{
			return Text == c.Text;
		}
		return false;
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public override bool Equals(object c)
	{
		if (c is ErrorInfo c2)
		{
			return Equals(c2);
		}
		return false;
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public override int GetHashCode()
	{
		return Code.GetHashCode(StringComparison.Ordinal) ^ (this.Text?.GetHashCode(StringComparison.Ordinal) ?? 0);
	}

	public override string ToString()
	{
		return this.Description;
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool AreEqual(ErrorInfo c, ErrorInfo e)
	{
		return c.Equals(e);
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool IsNotEqual(ErrorInfo left, ErrorInfo right)
	{
		return !left.Equals(right);
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static ErrorInfo FromCode(string c)
	{
		// A null code is replaced with "", so FromCode never stores a null code.
		return new ErrorInfo(c ?? "", null);
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static ErrorInfo FromTuple((string, string) p)
	{
		return new ErrorInfo(p.Item1, p.Item2);
	}

	/// <summary>
	/// Static explicit implementations let generic code constrained on IDefaultable or
	/// IOperationFactory get Empty or build an ErrorInfo without an instance.
	/// </summary>
	static ErrorInfo IDefaultable<ErrorInfo>.Default => Empty;

	static ErrorInfo IOperationFactory<string, ErrorInfo>.Create(string c) => FromCode(c);

	static ErrorInfo IOperationFactory<(string, string), ErrorInfo>.Create((string, string) p) => FromTuple(p);
}

public abstract class DisplayableBase : IDisplayable
{
	protected DisplayableBase()
	{
	}
}

public abstract class FormattableBase : DisplayableBase, IDisplayable, IFlagFormattable, IFormattable
{
	protected FormattableBase()
	{
	}

	/// <summary>
	/// Ignores every argument and returns ToString, or "" when that is null.
	/// </summary>
	public virtual string Format(FormatOptions c = default, string e = null, IFormatProvider o = null)
	{
		return ToString() ?? "";
	}
}

/// <summary>
/// Mutable pair of a label and a text, used for display.
/// </summary>
public class LocalizedText : FormattableBase, IFormattableText, IDisplayable, IFlagFormattable, IFormattable, IFallbackText, IDefaultable2, IEditionTiered, IValueSource2<string>, IComposable
{
	protected string label;
	protected string text;

	[JsonPropertyName("")]
	public virtual string Label { get => label; set => label = value; }

	public virtual string Text { get => text; set => text = value; }

	/// <summary>
	/// ?? only skips null, so an empty text "" still wins over a label. With text null and label
	/// "Name" the result is "Name".
	/// </summary>
	public virtual string DisplayText => this.text ?? this.label ?? "";

	public bool HasAllTexts => StringExtensions.IsEmpty(this.label) && StringExtensions.IsEmpty(this.text);

	public bool HasNoTexts => StringExtensions.HasValue(this.label) && StringExtensions.HasValue(this.text);

	/// <summary>
	/// The label is used only when the PreferLabel bit is set and the label has a value; otherwise
	/// DisplayText decides. z and c are ignored.
	/// </summary>
	public override string Format(FormatOptions options = default, string z = null, IFormatProvider c = null)
	{
		if ((options & FormatOptions.PreferLabel) != 0 && StringExtensions.HasValue(this.label))
		{
			return this.label;
		}
		return this.DisplayText;
	}

	public override string ToString()
	{
		return this.DisplayText;
	}

	public LocalizedText()
	{
	}

}

public interface IFormattableText : IDisplayable, IFlagFormattable, IFormattable, IFallbackText, IDefaultable2, IEditionTiered, IValueSource2<string>, IComposable
{
	/// <summary>
	/// Default implementation that resolves the value as the IEditionTiered Text, then Fallback,
	/// then "".
	/// </summary>
	string IValueSource2<string>.Value => ((IEditionTiered)this).Text ?? this.Fallback ?? "";

	/// <summary>
	/// The format arguments are ignored, and the result is the resolved Value.
	/// </summary>
	public string FormatWith(FormatOptions c, string e, IFormatProvider o)
	{
		return ((IValueSource2<string>)this).Value ?? "";
	}
}

public static class VectorExtensions
{
	/// <summary>
	/// Builds a new ColorValue from H's X and the given y.
	/// </summary>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static ColorValue WithY(this ColorValue H, float y)
	{
		float x = H.X;
		return new ColorValue(x, y);
	}
}

public interface IVector3 : IColorSpace, IColorTransform
{
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	static void IColorTransform.Convert(float z, float A_0, float A_1, out float x, out float c, out float e)
	{
		x = z;
		c = A_0;
		e = A_1;
	}

	float X { get; }

	float Y { get; }

	float Z { get; }

	Vector3 ToVector3();

	/// <summary>
	/// Static interface member, so implementers get RgbColor's default white point unless they
	/// provide their own.
	/// </summary>
	static MeasureSet IColorSpace.WhitePoint
	{
		get
		{
			return RgbColor.GetDefaultWhitePoint();
		}
	}
}

/// <summary>
/// The self-referencing constraint on T0 lets generic code call T0's static abstract members, such
/// as ConvertTo and the parse and factory interfaces, directly on the type parameter.
/// </summary>
public interface IVector3Arithmetic<T0> : IRecordShape,
													IVector3Tuple,
													IElementList<float>,
													IArity,
													ISpanCounter<float>,
													ITuple,
													IColorSpace,
													IColorTransform,
													IEquatable<T0>,
													IFromTuple<ColorValue, T0>,
													IOperationFactory<ColorValue, T0>,
													IFromTuple<(float, float, float), T0>,
													IOperationFactory<(float, float, float), T0>,
													IMinMaxValue<T0>,
													IPairedTuple<T0, float>,
													IPairAccessor<T0, float>,
													ISpanParser<T0, float>,
													IComponentAccess<T0, float>,
													IParsable<T0>,
													ISpanParsable<T0>
	where T0 : struct, IVector3Arithmetic<T0>
{
	/// <summary>
	/// Each implementing struct must supply this conversion from Vector3 to RgbColor.
	/// </summary>
	static abstract void ConvertTo(Vector3 vector, out RgbColor scheme);

	/// <summary>
	/// ITuple.Length is fixed at 3 for every implementer through this default.
	/// </summary>
	int ITuple.Length => 3;

}
