/*
 * Holds an amount made of years, days, a FileSize-typed Time and an optional Offset, and supports
 * arithmetic and display. Comparisons and equality against a FileSize look only at Time. Equality
 * between two TimeAmount values uses the record-generated member-wise check. Addition sums each
 * component, and subtraction clamps each component at zero. In both, Offset survives only when
 * both operands carry one.
 */
using System;
using System.Collections.Generic;
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;

#nullable enable
#pragma warning disable 

public readonly record struct TimeAmount : IComposable, IDefaultable<TimeAmount>, IComparableValue<FileSize>, IComparable<FileSize>, IEquatable<FileSize>, IEqualityOperators<TimeAmount, FileSize, bool>, IComparisonOperators<TimeAmount, FileSize, bool>, IAdditionOperators<TimeAmount, TimeAmount, TimeAmount>, ISubtractionOperators<TimeAmount, TimeAmount, TimeAmount>, IEquatable<TimeAmount>
{
	/// <summary>
	/// A single shared zero instance returned by GetZero and by the IDefaultable Default.
	/// </summary>
	private static readonly TimeAmount zero = new TimeAmount(0, 0, (FileSize)0, default(FileSize?));

	public static TimeAmount GetZero() => zero;

	static TimeAmount IDefaultable<TimeAmount>.Default => GetZero();

	/// <summary>
	/// Days takes the first and Time the second item of the pair SumWithCount returns over the
	/// values, which are passed through unchanged.
	/// </summary>
	public TimeAmount(int years, IEnumerable<long> values, FileSize? offset = default)
	{
		Years = years;
		var countAndSum = EnumerableExtensions2.SumWithCount(values, x => x);
		Days = countAndSum.Item1;
		Time = (FileSize)countAndSum.Item2;
		Offset = offset;
	}

	public TimeAmount(int years, int days, FileSize time, FileSize? offset = default)
	{
		Years = years;
		Days = days;
		Time = time;
		Offset = offset;
	}

	[JsonPropertyName("")]
	public int Years { get; init; }

	[JsonPropertyName("")]
	public int Days { get; init; }

	[JsonPropertyName("")]
	public FileSize Time { get; init; }

	[JsonPropertyName("")]
	public FileSize? Offset { get; init; }

	/// <summary>
	/// Offset is ignored here, so an amount with only an Offset set still counts as zero and prints
	/// as "".
	/// </summary>
	public bool IsZero => Years == 0 && Days == 0 && Time == 0;

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public int CompareTo(FileSize other) => Time.CompareTo(other);

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public bool Equals(FileSize other) => Time.Equals(other);

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool operator ==(TimeAmount left, FileSize right) => left.Time == right;

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool operator !=(TimeAmount left, FileSize right) => left.Time != right;

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool operator <(TimeAmount left, FileSize right) => left.Time < right;

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool operator >(TimeAmount left, FileSize right) => left.Time > right;

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool operator <=(TimeAmount left, FileSize right) => left.Time <= right;

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool operator >=(TimeAmount left, FileSize right) => left.Time >= right;

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static TimeAmount operator +(TimeAmount left, TimeAmount right)
	{
		var years = left.Years + right.Years;
		var days = left.Days + right.Days;
		var time = left.Time + right.Time;
		// A missing Offset on either side yields null rather than treating the missing one as
		// zero.
		var offset = left.Offset.HasValue && right.Offset.HasValue
			? left.Offset.Value + right.Offset.Value
			: (FileSize?)null;
		return new TimeAmount(years, days, time, offset);
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static TimeAmount operator -(TimeAmount left, TimeAmount right)
	{
		// Each part is floored at zero, so 3 days minus 5 days gives 0 instead of -2. The parts
		// are clamped separately, so no borrowing happens between them.
		var years = Math.Max(left.Years - right.Years, 0);
		var days = Math.Max(left.Days - right.Days, 0);
		// Time is subtracted as FileSize, converted to long and then clamped at zero.
		var time = (FileSize)Math.Max((long)(left.Time - right.Time), 0L);
		var offset = left.Offset.HasValue && right.Offset.HasValue
			? (FileSize)Math.Max((long)(left.Offset.Value - right.Offset.Value), 0L)
			: (FileSize?)null;
		return new TimeAmount(years, days, time, offset);
	}

	public override string ToString()
	{
		if (!IsZero)
		{
			// Lays out the years text, then the compact time text immediately followed by the days
			// text.
			var text = $"{DateFormatter.Pluralize(Years, "", " ", "", null)}, {Time.Format(null, 1, SizeFormatFlags.Compact, null)}{DateFormatter.Pluralize(Days, "", " ", "", null)}";
			var hasOffset = Offset.HasValue;
			var offsetText = Offset.HasValue ? Offset.Value.Format(null, 1, SizeFormatFlags.None, null) : "";
			// The offset, in parentheses, is appended only when one is present.
			return StringExtensions.AppendIf(text, hasOffset, " (" + offsetText + ")");
		}

		return "";
	}
}
