/*
 * Stores a point in time as a signed count of milliseconds since the Unix epoch, and pairs an
 * identifier with a DateTime whose ordering and equality follow the timestamp alone. UnixMillis
 * converts to and from DateTime, TimeSpan, integers and 8-byte big-endian arrays. Every
 * DateTime-based comparison and arithmetic helper first goes through FromDateTime, so Local values
 * are shifted to UTC and sub-millisecond ticks are dropped before the raw counts meet. TimeSpan
 * overloads treat the span's whole milliseconds as the raw count. Formatting goes through the
 * DateTime property, and TryParse tries a plain integer before date text. Stamped<TID> holds a key
 * and a timestamp, but its equality, hash and every comparison read only the timestamp.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Json.Serialization;

/// <summary>一个不可变的结构体，用于表示精度到毫秒级的 UTC 时间戳，其中包含一个基于 Unix 时间的 64 位数值。</summary>
/// <remarks>“纪元时间”指的是世界时，1970年1月1日 0:00:00.0000000。</remarks>
public readonly struct UnixMillis
	: IComparableValue<UnixMillis>
	, IComparable<UnixMillis>
	, IEquatable<UnixMillis>
	, IComparableValue<DateTime>
	, IComparable<DateTime>
	, IEquatable<DateTime>
	, IComparableValue<TimeSpan>
	, IComparable<TimeSpan>
	, IEquatable<TimeSpan>
	, IFormattable
	, ISpanFormattable
	, IAppendableValue<UnixMillis>
	, IParsable<UnixMillis>
	, IBuilderChecker
{
	/// <summary>
	/// Default value with a raw count of zero, which ToDateTime turns into DateTime.UnixEpoch;
	/// TryParse also hands it out on failure.
	/// </summary>
	public static readonly UnixMillis Empty;

	/// <summary>
	/// The only state of the struct: milliseconds relative to the epoch, where negative values lie
	/// before it.
	/// </summary>
	readonly long _unixMilliseconds;

	/// <summary>获取当前时间戳。</summary>
	public static UnixMillis UtcNow => FromDateTime(DateTime.UtcNow);

	/// <summary>通过给定的刻度数和时间类型创建一个新实例。</summary>
	public static UnixMillis FromTicks(long ticks, DateTimeKind kind = DateTimeKind.Utc)
		=> FromDateTime(new DateTime(ticks, kind));

	/// <summary><inheritdoc cref="DateTime"/></summary>
	public DateTime DateTime => ToDateTime(this);

	/// <summary>获取 64 位表示的时间。</summary>
	public long UnixMilliseconds => _unixMilliseconds;

	/// <summary>获取一个值，该值表示从当前实例到当前时刻的时间差。</summary>
	public TimeSpan Age => DateTime.UtcNow - ToDateTime(this);

	/// <summary>
	/// Every factory, arithmetic helper and parse result ends here, and no range check is made, so
	/// any long is accepted and kept as is.
	/// </summary>
	UnixMillis(long unixMilliseconds)
	{
		_unixMilliseconds = unixMilliseconds;
	}

	/// <summary>
	/// 通过给定的 Unix 时间戳，使用当前结构体承载该时间戳。
	/// </summary>
	/// <param name="milliseconds">时间戳。</param>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static UnixMillis FromUInt64(ulong milliseconds)
	{
		// The explicit cast keeps the bit pattern, so in an unchecked context a value above
		// long.MaxValue becomes a negative count.
		return new((long)milliseconds);
	}

	/// <summary>
	/// 通过给定的 Unix 时间戳，使用当前结构体承载该时间戳。
	/// </summary>
	/// <param name="milliseconds">时间戳。</param>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static UnixMillis FromInt64(long milliseconds)
	{
		return new(milliseconds);
	}

	/// <summary>
	/// 通过给定的 Unix 时间戳，使用当前结构体承载该时间戳。
	/// </summary>
	/// <param name="milliseconds">时间戳。</param>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static UnixMillis FromUInt32(uint milliseconds)
	{
		// A uint widens to long implicitly, so the result is never negative.
		return new(milliseconds);
	}

	/// <summary>
	/// 通过给定的 Unix 时间戳，使用当前结构体承载该时间戳。
	/// </summary>
	/// <param name="milliseconds">时间戳。</param>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static UnixMillis FromInt32(int milliseconds)
	{
		// An int keeps its sign when widened, so negative input yields a time before the epoch.
		return new(milliseconds);
	}

	/// <summary>
	/// 将给定的 UnixMillis 结构体转换为 UTC 类型的 DateTime 结构体。
	/// </summary>
	/// <remarks>如果时间戳超出 <see cref="DateTime"/> 的范围，则返回 <see cref="DateTime.MaxValue"/>。</remarks>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static DateTime ToDateTime(UnixMillis t)
	{
		// The comparison is the only range check: counts at or above the constant give
		// DateTime.MaxValue, and the rest are scaled to ticks and added to the epoch, e.g. 1000 ms
		// gives epoch ticks plus 10,000,000, which is 1970-01-01 00:00:01 UTC with Kind Utc.
		return t.UnixMilliseconds < 253402300800000L
			? new DateTime(DateTime.UnixEpoch.Ticks + t.UnixMilliseconds * TimeSpan.TicksPerMillisecond, DateTimeKind.Utc)
			: DateTime.MaxValue;
	}

	/// <summary>
	/// 通过给定的 DateTime 结构体，将结构体转换为 UnixMillis 结构体。
	/// </summary>
	/// <remarks>如果给定 <paramref name="dt"/> 的类型为 <see cref="DateTimeKind.Local"/> 则时间将自动转换为 UTC 时间。</remarks>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static UnixMillis FromDateTime(DateTime dt)
	{
		// Only Local values are shifted to UTC; Utc and Unspecified ticks are used as they stand.
		// Integer division truncates toward zero: 1970-01-01 00:00:01.0009 is 10,009,000 ticks
		// past the epoch and gives 1000, while 1.5 ms before the epoch (-15,000 ticks) gives -1.
		return new(((dt.Kind == DateTimeKind.Local ? dt.ToUniversalTime().Ticks : dt.Ticks) - DateTime.UnixEpoch.Ticks) / TimeSpan.TicksPerMillisecond);
	}

	/// <summary>
	/// 将给定实例的毫秒数转换为一个 TimeSpan 值。
	/// </summary>
	/// <param name="t">给定的实例。</param>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static TimeSpan ToTimeSpan(UnixMillis t)
	{
		// Reads the raw count as a duration rather than an instant, e.g. 2500 becomes 25,000,000
		// ticks, which is 2.5 seconds.
		return TimeSpan.FromTicks(t.UnixMilliseconds * TimeSpan.TicksPerMillisecond);
	}

	/// <summary>
	/// 通过给定的 TimeSpan 值生成一个 Unix 时间戳（相当于 <see cref="TimeSpan.TotalMilliseconds"/>），
	/// 使用新结构体承载该时间戳。
	/// </summary>
	/// <param name="ms">给定的一个时间差值。</param>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static UnixMillis FromTimeSpan(TimeSpan ms)
	{
		// Whole milliseconds of the span become the raw count; 1.9 ms gives 1 and -1.9 ms gives
		// -1, because the division truncates toward zero.
		return new(ms.Ticks / TimeSpan.TicksPerMillisecond);
	}

	/// <summary>
	/// 通过给的一个字节数组生成使用当前结构体承载该时间戳。
	/// </summary>
	/// <param name="bytes">包含一个 8 字节数组，用于将还原到当前引用的结构体上。</param>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static UnixMillis FromBytes(byte[] bytes)
		=> new((long)bytes[0] << 56 | (long)bytes[1] << 48 | (long)bytes[2] << 40 | (long)bytes[3] << 32 | (long)bytes[4] << 24 | (long)bytes[5] << 16 | (long)bytes[6] << 8 | bytes[7]);

	/// <summary>
	/// 通过给的一个字节数组生成使用当前结构体承载该时间戳；数组为 null 时返回 null。
	/// </summary>
	/// <param name="bytes">包含一个 8 字节数组，用于将还原到当前引用的结构体上。</param>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static UnixMillis? FromBytesOrNull(byte[] bytes)
		=> bytes == null ? null : new((long)bytes[0] << 56 | (long)bytes[1] << 48 | (long)bytes[2] << 40 | (long)bytes[3] << 32 | (long)bytes[4] << 24 | (long)bytes[5] << 16 | (long)bytes[6] << 8 | bytes[7]);
	
	/// <summary>
	/// 将给定实例转换为一个字节数组。
	/// </summary>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static byte[] ToBytes(UnixMillis t)
		=> [
			(byte)(t.UnixMilliseconds >> 56), (byte)(t.UnixMilliseconds >> 48), (byte)(t.UnixMilliseconds >> 40), (byte)(t.UnixMilliseconds >> 32)
			, (byte)(t.UnixMilliseconds >> 24), (byte)(t.UnixMilliseconds >> 16), (byte)(t.UnixMilliseconds >> 8), (byte)t.UnixMilliseconds,
		];

	/// <inheritdoc/>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public override bool Equals([NotNullWhen(true)] object? obj) => obj is UnixMillis time && Equals(time);
	
	/// <inheritdoc/>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public override int GetHashCode() => UnixMilliseconds.GetHashCode();

	/// <inheritdoc/>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public bool Equals(UnixMillis other) => other.UnixMilliseconds == UnixMilliseconds;
	
	/// <inheritdoc/>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public int CompareTo(UnixMillis other) => UnixMilliseconds.CompareTo(other.UnixMilliseconds);
	
	/// <summary>
	/// These six helpers compare the raw counts directly, so the result matches CompareTo on
	/// UnixMilliseconds.
	/// </summary>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool IsEqual(UnixMillis left, UnixMillis right) => left.UnixMilliseconds == right.UnixMilliseconds;
	
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool IsNotEqual(UnixMillis left, UnixMillis right) => left.UnixMilliseconds != right.UnixMilliseconds;
	
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool IsGreater(UnixMillis left, UnixMillis right) => left.UnixMilliseconds > right.UnixMilliseconds;
	
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool IsGreaterOrEqual(UnixMillis left, UnixMillis right) => left.UnixMilliseconds >= right.UnixMilliseconds;
	
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool IsLess(UnixMillis left, UnixMillis right) => left.UnixMilliseconds < right.UnixMilliseconds;
	
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool IsLessOrEqual(UnixMillis left, UnixMillis right) => left.UnixMilliseconds <= right.UnixMilliseconds;
	
	/// <inheritdoc/>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public bool Equals(DateTime dt) => FromDateTime(dt).UnixMilliseconds == UnixMilliseconds;
	
	/// <inheritdoc/>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public int CompareTo(DateTime dt)
	{
		// The DateTime is reduced to whole milliseconds first, so ticks below one millisecond
		// never affect the result.
		var x = FromDateTime(dt);
		// Returns exactly -1, 0 or 1 rather than passing on another CompareTo result.
		return UnixMilliseconds == x.UnixMilliseconds ? 0 : (UnixMilliseconds < x.UnixMilliseconds ? -1 : 1);
	}

	/// <summary>
	/// With the DateTime on the right, each helper converts it through FromDateTime. For example, a
	/// Utc DateTime 15,000 ticks past the epoch truncates to 1 and is equal to FromInt64(1).
	/// </summary>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool IsEqual(UnixMillis t, DateTime dt) => FromDateTime(dt).UnixMilliseconds == t.UnixMilliseconds;
	
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool IsNotEqual(UnixMillis t, DateTime dt) => FromDateTime(dt).UnixMilliseconds != t.UnixMilliseconds;
	
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool IsGreater(UnixMillis t, DateTime dt) => t.UnixMilliseconds > FromDateTime(dt).UnixMilliseconds;
	
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool IsGreaterOrEqual(UnixMillis t, DateTime dt) => t.UnixMilliseconds >= FromDateTime(dt).UnixMilliseconds;
	
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool IsLess(UnixMillis t, DateTime dt) => t.UnixMilliseconds < FromDateTime(dt).UnixMilliseconds;
	
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool IsLessOrEqual(UnixMillis t, DateTime dt) => t.UnixMilliseconds <= FromDateTime(dt).UnixMilliseconds;
	
	/// <summary>
	/// Same tests with the DateTime on the left. Operand order is kept, so IsGreater(dt, t) is true
	/// when the converted dt is later than t.
	/// </summary>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool IsEqual(DateTime dt, UnixMillis t) => FromDateTime(dt).UnixMilliseconds == t.UnixMilliseconds;
	
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool IsNotEqual(DateTime dt, UnixMillis t) => FromDateTime(dt).UnixMilliseconds != t.UnixMilliseconds;
	
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool IsGreater(DateTime t, UnixMillis ms) => FromDateTime(t).UnixMilliseconds > ms.UnixMilliseconds;
	
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool IsGreaterOrEqual(DateTime t, UnixMillis ms) => FromDateTime(t).UnixMilliseconds >= ms.UnixMilliseconds;
	
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool IsLess(DateTime t, UnixMillis ms) => FromDateTime(t).UnixMilliseconds < ms.UnixMilliseconds;
	
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool IsLessOrEqual(DateTime t, UnixMillis ms) => FromDateTime(t).UnixMilliseconds <= ms.UnixMilliseconds;

	/// <inheritdoc/>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public bool Equals(TimeSpan o20) => FromTimeSpan(o20).UnixMilliseconds == UnixMilliseconds;
	
	/// <inheritdoc/>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public int CompareTo(TimeSpan o20)
	{
		// The span's whole milliseconds are compared as if they were a raw count from the epoch,
		// so a 2.5-second span equals FromInt64(2500).
		var x = FromTimeSpan(o20);
		return UnixMilliseconds == x.UnixMilliseconds ? 0 : (UnixMilliseconds < x.UnixMilliseconds ? -1 : 1);
	}

	/// <summary>
	/// TimeSpan on the right; each helper truncates the span to whole milliseconds through
	/// FromTimeSpan before comparing.
	/// </summary>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool IsEqual(UnixMillis t, TimeSpan o20) => t.UnixMilliseconds == FromTimeSpan(o20).UnixMilliseconds;
	
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool IsNotEqual(UnixMillis t, TimeSpan o20) => t.UnixMilliseconds != FromTimeSpan(o20).UnixMilliseconds;
	
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool IsGreater(UnixMillis t, TimeSpan o20) => t.UnixMilliseconds > FromTimeSpan(o20).UnixMilliseconds;
	
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool IsGreaterOrEqual(UnixMillis t, TimeSpan o20) => t.UnixMilliseconds >= FromTimeSpan(o20).UnixMilliseconds;
	
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool IsLess(UnixMillis t, TimeSpan o20) => t.UnixMilliseconds < FromTimeSpan(o20).UnixMilliseconds;
	
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool IsLessOrEqual(UnixMillis t, TimeSpan o20) => t.UnixMilliseconds <= FromTimeSpan(o20).UnixMilliseconds;
	
	/// <summary>
	/// Mirror of the helpers above with the TimeSpan on the left and the same truncation.
	/// </summary>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool IsEqual(TimeSpan o20, UnixMillis t) => FromTimeSpan(o20).UnixMilliseconds == t.UnixMilliseconds;
	
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool IsNotEqual(TimeSpan o20, UnixMillis t) => FromTimeSpan(o20).UnixMilliseconds != t.UnixMilliseconds;
	
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool IsGreater(TimeSpan t, UnixMillis ms) => FromTimeSpan(t).UnixMilliseconds > ms.UnixMilliseconds;
	
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool IsGreaterOrEqual(TimeSpan t, UnixMillis ms) => FromTimeSpan(t).UnixMilliseconds >= ms.UnixMilliseconds;
	
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool IsLess(TimeSpan t, UnixMillis ms) => FromTimeSpan(t).UnixMilliseconds < ms.UnixMilliseconds;
	
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool IsLessOrEqual(TimeSpan t, UnixMillis ms) => FromTimeSpan(t).UnixMilliseconds <= ms.UnixMilliseconds;

	/// <summary>
	/// Adds the two raw counts and reads the total as a duration, e.g. 1000 and 2000 give a span of
	/// 3 seconds.
	/// </summary>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static TimeSpan SumAsTimeSpan(UnixMillis left, UnixMillis right)
		=> TimeSpan.FromMilliseconds(left.UnixMilliseconds + right.UnixMilliseconds);
	
	/// <summary>
	/// Elapsed time from right to left, e.g. 5000 minus 2000 gives 3 seconds, and a negative span
	/// when right is later.
	/// </summary>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static TimeSpan DifferenceAsTimeSpan(UnixMillis left, UnixMillis right)
		=> TimeSpan.FromMilliseconds(left.UnixMilliseconds - right.UnixMilliseconds);

	/// <summary>
	/// The DateTime's epoch offset in milliseconds is added to the raw count, e.g. 1000 plus a Utc
	/// DateTime two seconds past the epoch gives 3000.
	/// </summary>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static UnixMillis Add(UnixMillis left, DateTime right)
		=> new(left.UnixMilliseconds + FromDateTime(right).UnixMilliseconds);
	
	/// <summary>
	/// Subtracting a DateTime leaves the millisecond distance between the two instants, stored as a
	/// raw count; 5000 minus a DateTime at epoch plus 2 s gives 2000.
	/// </summary>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static UnixMillis Subtract(UnixMillis left, DateTime right)
		=> new(left.UnixMilliseconds - FromDateTime(right).UnixMilliseconds);
	
	/// <summary>
	/// Same sum as the overload above with the operands swapped; the DateTime is converted and
	/// truncated in the same way.
	/// </summary>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static UnixMillis Add(DateTime left, UnixMillis right)
		=> new(FromDateTime(left).UnixMilliseconds + right.UnixMilliseconds);
	
	/// <summary>
	/// The DateTime's count minus the raw count, so swapping the operands negates the result.
	/// </summary>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static UnixMillis Subtract(DateTime left, UnixMillis right)
		=> new(FromDateTime(left).UnixMilliseconds - right.UnixMilliseconds);
	
	/// <summary>
	/// The span is truncated to whole milliseconds before it is added, so adding 1.9 ms moves the
	/// value by 1.
	/// </summary>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static UnixMillis Add(UnixMillis left, TimeSpan right)
		=> new(left.UnixMilliseconds + right.Ticks / TimeSpan.TicksPerMillisecond);
	
	/// <summary>
	/// Same truncation as Add; subtracting 1.9 ms moves the value back by 1.
	/// </summary>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static UnixMillis Subtract(UnixMillis left, TimeSpan right)
		=> new(left.UnixMilliseconds - right.Ticks / TimeSpan.TicksPerMillisecond);
	
	/// <summary>
	/// Uses FromTimeSpan, which truncates in the same way as the overload that takes the TimeSpan
	/// on the right.
	/// </summary>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static UnixMillis Add(TimeSpan left, UnixMillis right)
		=> new(FromTimeSpan(left).UnixMilliseconds + right.UnixMilliseconds);
	
	/// <summary>
	/// The span's milliseconds minus the raw count, e.g. a 5-second span minus 2000 gives 3000.
	/// </summary>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static UnixMillis Subtract(TimeSpan left, UnixMillis right)
		=> new(FromTimeSpan(left).UnixMilliseconds - right.UnixMilliseconds);
	
	/// <summary>
	/// Plain long multiplication of the raw count; no range check follows.
	/// </summary>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static UnixMillis Multiply(UnixMillis left, int right)
		=> new(left.UnixMilliseconds * right);
	
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static UnixMillis Multiply(int left, UnixMillis right)
		=> new(left * right.UnixMilliseconds);
	
	/// <summary>
	/// The product is computed in double and the cast truncates toward zero, e.g. 3 times 0.5 is
	/// 1.5 and gives 1, while 1000 times 1.5 gives 1500.
	/// </summary>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static UnixMillis Multiply(UnixMillis left, double right)
		=> new((long)(left.UnixMilliseconds * right));
	
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static UnixMillis Multiply(double left, UnixMillis right)
		=> new((long)(left * right.UnixMilliseconds));

	/// <inheritdoc/>
	public override string ToString() => UnixMilliseconds.ToString(Strings.Lookup(""));

	/// <inheritdoc/>
	public string ToString(string? format, IFormatProvider? formatProvider = null) => DateTime.ToString(format, formatProvider);

	/// <inheritdoc/>
	public bool TryFormat(Span<char> destination, out int charsWritten, ReadOnlySpan<char> format, IFormatProvider? provider)
		=> DateTime.TryFormat(destination, out charsWritten, format, provider);

	/// <inheritdoc/>
	public static UnixMillis Parse(string s, IFormatProvider? provider)
	{
		// Builds on TryParse, so the same order of formats applies; on failure the input string
		// becomes the exception message.
		return TryParse(s, provider, out UnixMillis src) ? src : throw new FormatException(s);
	}

	/// <inheritdoc/>
	public static bool TryParse(string? s, IFormatProvider? provider, out UnixMillis src)
	{
		// Sets the out value first so every failing path leaves Empty behind.
		src = Empty;
		// A plain integer is taken as milliseconds before any date format is tried, so digit-only
		// text is never read as a date. Next the round-trip "O" format is tried exactly, then
		// general parsing with the provider. With AssumeUniversal alone, the parsed DateTime
		// usually comes back as Local, which FromDateTime turns back into UTC.
		if (long.TryParse(s, out var time))
			src = FromInt64(time);
		else if (DateTime.TryParseExact(s, "O", provider, DateTimeStyles.AssumeUniversal, out DateTime dt))
			src = FromDateTime(dt);
		else if (DateTime.TryParse(s, provider, DateTimeStyles.AssumeUniversal, out dt))
			src = FromDateTime(dt);
		else return false;

		return true;
	}

	/// <summary>将当前实例以往返格式追加到给定的 <see cref="StringBuilder"/>。</summary>
	public bool CanAppend(StringBuilder builder)
	{
		// Writes the DateTime property in round-trip form, so counts beyond DateTime's range are
		// written as DateTime.MaxValue.
		builder.Append(DateTime.ToString("O"));
		// Always reports success; nothing in the method can fail after the append.
		return true;
	}
}

/// <summary>
/// 定义一个表示标识符的记录结构，其中包含一个标识值和一个时间戳。
/// </summary>
/// <typeparam name="TID">标识的类型。</typeparam>
public readonly struct Stamped<TID>
	: IEquatableValue<TID>
	, IDateSource
	, IComparableValue<DateTime>
	, IComparable<DateTime>
	, IEquatable<DateTime>
	, IComparableValue<Stamped<TID>>
	, IComparable<Stamped<TID>>
	, IEquatable<Stamped<TID>>
	, IComparableAdapter<Stamped<TID>>
	, IComparable
{
	/// <summary>
	/// The identifier; it takes no part in equality, hashing or ordering.
	/// </summary>
	readonly TID _id;
	/// <summary>
	/// Drives every comparison and the hash. DateTime comparison and equality look at Ticks only,
	/// so Kind is ignored.
	/// </summary>
	readonly DateTime _ts;

	/// <summary>
	/// 初始化 <see cref="Stamped{TID}"/> 结构体。
	/// </summary>
	/// <param name="id">基础标识值。</param>
	/// <param name="ms">时间戳。</param>
	public Stamped(TID id, DateTime ms)
	{
		// Goes through the init accessors, which write the same readonly fields the getters read.
		this.Key = id;
		Timestamp = ms;
	}

	/// <summary>
	/// 获取标识符。
	/// </summary>
	[JsonPropertyName("")]
	public TID Key { get => _id; init => _id = value; }

	/// <summary>
	/// 获取时间戳。
	/// </summary>
	[JsonPropertyName("")]
	public DateTime Timestamp { get => _ts; init => _ts = value; }

	/// <inheritdoc/>	
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public bool Equals(DateTime other) => Timestamp.Equals(other);

	/// <inheritdoc/>	
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public override int GetHashCode() => Timestamp.GetHashCode();
	
	/// <inheritdoc/>	
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public bool Equals(Stamped<TID> other) => Timestamp.Equals(other.Timestamp);
	
	/// <inheritdoc/>	
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public int CompareTo(DateTime other) => Timestamp.CompareTo(other);
	
	/// <inheritdoc/>	
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public int CompareTo(Stamped<TID> other) => Timestamp.CompareTo(other.Timestamp);
	
	/// <inheritdoc/>	
	public override string ToString() => $"{Timestamp.ToString(Strings.Lookup(""))}: {Key}";

	#region 解构器

	/// <summary>
	/// Builds from a (key, timestamp) tuple in that order.
	/// </summary>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static Stamped<TID> FromTuple(ValueTuple<TID, DateTime> value)
		=> new(value.Item1, value.Item2);

	/// <summary>
	/// Lets callers write var (id, ts) = stamp, with the key first.
	/// </summary>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public void Deconstruct(out TID id, out DateTime dt)
		=> (id, dt) = (Key, Timestamp);

	/// <summary>
	/// Static accessors that return the parts unchanged.
	/// </summary>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static TID ToKey(Stamped<TID> value)
		=> value.Key;

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static DateTime ToTimestamp(Stamped<TID> value)
		=> value.Timestamp;
	#endregion

	#region 比较方法

	/// <summary>
	/// Ordering uses only the timestamps, so two values with different keys and the same time are
	/// neither less nor greater than each other.
	/// </summary>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool IsLess(Stamped<TID> left, Stamped<TID> right) => left.Timestamp.CompareTo(right.Timestamp) < 0;
	
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool IsLessOrEqual(Stamped<TID> left, Stamped<TID> right) => left.Timestamp.CompareTo(right.Timestamp) <= 0;
	
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool IsGreater(Stamped<TID> left, Stamped<TID> right) => left.Timestamp.CompareTo(right.Timestamp) > 0;
	
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool IsGreaterOrEqual(Stamped<TID> left, Stamped<TID> right) => left.Timestamp.CompareTo(right.Timestamp) >= 0;

	/// <summary>
	/// Compares the timestamp with a bare DateTime through DateTime.CompareTo, without any
	/// millisecond truncation.
	/// </summary>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool IsLess(Stamped<TID> left, DateTime right) => left.Timestamp.CompareTo(right) < 0;
	
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool IsLessOrEqual(Stamped<TID> left, DateTime right) => left.Timestamp.CompareTo(right) <= 0;
	
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool IsGreater(Stamped<TID> left, DateTime right) => left.Timestamp.CompareTo(right) > 0;
	
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool IsGreaterOrEqual(Stamped<TID> left, DateTime right) => left.Timestamp.CompareTo(right) >= 0;
	
	/// <summary>
	/// Same tests with the DateTime on the left; operand order is kept.
	/// </summary>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool IsLess(DateTime left, Stamped<TID> right) => left.CompareTo(right.Timestamp) < 0;
	
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool IsLessOrEqual(DateTime left, Stamped<TID> right) => left.CompareTo(right.Timestamp) <= 0;
	
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool IsGreater(DateTime left, Stamped<TID> right) => left.CompareTo(right.Timestamp) > 0;
	
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool IsGreaterOrEqual(DateTime left, Stamped<TID> right) => left.CompareTo(right.Timestamp) >= 0;

	/// <summary>
	/// The == and != operators of DateTime compare ticks, so values with the same ticks and a
	/// different Kind count as equal.
	/// </summary>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool IsEqual(Stamped<TID> left, DateTime right) => left.Timestamp == right;
	
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool IsNotEqual(Stamped<TID> left, DateTime right) => left.Timestamp != right;
	
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool IsEqual(DateTime left, Stamped<TID> right) => left == right.Timestamp;
	
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool IsNotEqual(DateTime left, Stamped<TID> right) => left != right.Timestamp;
	#endregion

	#region 加减方法
	
	/// <summary>
	/// Keeps the key and shifts the timestamp; DateTime addition throws ArgumentOutOfRangeException
	/// if the result leaves DateTime's range.
	/// </summary>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static Stamped<TID> Add(Stamped<TID> left, TimeSpan right) => new(left.Key, left.Timestamp + right);
	
	/// <summary>
	/// Same as Add in the other direction, with the same range exception from DateTime subtraction.
	/// </summary>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static Stamped<TID> Subtract(Stamped<TID> left, TimeSpan right) => new(left.Key, left.Timestamp - right);
	#endregion

	/// <summary>
	/// Negation of IsEqual, so it also ignores the keys.
	/// </summary>
	public static bool IsNotEqual(Stamped<TID> left, Stamped<TID> right) => !IsEqual(left, right);

	/// <summary>
	/// Goes through Equals(Stamped&lt;TID&gt;), which compares timestamps only; this matches
	/// GetHashCode, which hashes the timestamp alone.
	/// </summary>
	public static bool IsEqual(Stamped<TID> left, Stamped<TID> right) => left.Equals(right);

	/// <inheritdoc/>
	public override bool Equals([NotNullWhen(true)] object? obj)
		=> obj is Stamped<TID> other && Equals(other);
}
