#pragma warning disable
#nullable enable

using System;
using System.ComponentModel;
using System.Drawing;
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text.Json.Serialization;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public partial struct Dimensions<T> : IPair<T>, IRange2<T>, IEquatable<Dimensions<T>>, IComposable, ICacheable,
	IDefaultable<Dimensions<T>>, IOperationFactory<T, Dimensions<T>>, IFromTuple<(T, T), Dimensions<T>>,
	IOperationFactory<(T, T), Dimensions<T>>, IEquatable<RegionOffset>, IComponentAccess<Dimensions<T>, T>,
	IPairedTuple<Dimensions<T>, T>, IElementList<T>, IArity, ISpanCounter<T>, ITuple,
	IPairAccessor<Dimensions<T>, T>, ISpanParser<Dimensions<T>, T>, IParsable<Dimensions<T>>, ISpanParsable<Dimensions<T>>
	where T : struct, INumber<T>
{
	private static string[]? componentNames;
	private T width;
	private T height;

	static Dimensions()
	{
		TypeDescriptor.AddAttributes(typeof(Dimensions<T>), new TypeConverterAttribute(typeof(StructTypeConverter<Dimensions<T>, T>)));
	}

	static int IArity.Arity => 2;

	static string[] IPairedTuple<Dimensions<T>, T>.ComponentNames => componentNames ??= new[] { "W", "H" };

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public Dimensions(T width, T height)
	{
		Width = width;
		Height = height;
	}

	[Browsable(false)]
	public bool IsWidthEmpty { get; }

	[Browsable(false)]
	public bool IsHeightEmpty { get; }

	/// <summary>
	/// Gets the X value of the size.
	/// </summary>
	[JsonIgnore]
	[Browsable(false)]
	public T Horizontal => Width;

	[JsonPropertyName("")]
	[DisplayName("")]
	public T Width
	{
		get => width;
		set => width = value;
	}

	/// <summary>
	/// Gets the Y value of the size.
	/// </summary>
	[JsonIgnore]
	[Browsable(false)]
	public T Vertical => Height;

	[JsonPropertyName("")]
	[DisplayName("")]
	public T Height
	{
		get => height;
		set => height = value;
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public override bool Equals(object? obj) => obj is Dimensions<T> other && Equals(other);

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public override int GetHashCode() => HashCode.Combine(Width, Height);

	public override string ToString()
		=> DateFormatter.Format<Dimensions<T>, T>(this, null, FormatOptions.Compact, Strings.Lookup(""), Strings.Lookup(""), null, null, true, null, null, default) ?? "";

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static ChartHost2<T> ToCoordinates(Dimensions<T> size) => new ChartHost2<T>(size.Width, size.Height);

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static Dimensions<T> FromTuple((T, T) tuple) => new Dimensions<T>(tuple.Item1, tuple.Item2);

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static (T, T) ToTuple(Dimensions<T> size) => (size.Width, size.Height);

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static Dimensions<T> Uniform(T value) => new Dimensions<T>(value, value);

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static Size ToSize(Dimensions<T> size)
		=> new Size(int.CreateChecked(size.Width), int.CreateChecked(size.Height));

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static SizeF ToSizeF(Dimensions<T> size)
		=> new SizeF(float.CreateSaturating(size.Width), float.CreateSaturating(size.Height));

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static Vector2 ToVector2(Dimensions<T> size)
		=> new Vector2(float.CreateSaturating(size.Width), float.CreateSaturating(size.Height));

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static Optional2<T> ToPoint(Dimensions<T> size) => new Optional2<T>(size.Width, size.Height);

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static Dimensions<T> FromPoint(Optional2<T> point) => new Dimensions<T>(point.X, point.Y);

	object? ITuple.this[int index] => index switch
	{
		0 => Width,
		1 => Height,
		_ => null
	};

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool TryFromSpan(ReadOnlySpan<T> values, out Dimensions<T> result)
	{
		result = default;
		if (values.Length < 2)
		{
			return false;
		}

		result = new Dimensions<T>(values[0], values[1]);
		return true;
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public bool TryWriteTo(Span<T> destination, out int written)
	{
		written = 0;
		if (destination.Length < 2)
		{
			return false;
		}

		destination[0] = Width;
		destination[1] = Height;
		written = 2;
		return true;
	}

	public static Dimensions<T> Parse(string s, IFormatProvider? provider = null)
	{
		if (!NumericPairParser.TryParse<Dimensions<T>, T>(s.AsSpan(), out var result, ",", provider, default, default, default, default(T)))
		{
			throw new FormatException(s);
		}

		return result;
	}

	public static bool TryParse(string? s, IFormatProvider? provider, out Dimensions<T> result)
		=> NumericPairParser.TryParse<Dimensions<T>, T>(s.AsSpan(), out result, ",", provider, default, default, default, default(T));

	public static Dimensions<T> Parse(ReadOnlySpan<char> s, IFormatProvider? provider = null)
	{
		if (!NumericPairParser.TryParse<Dimensions<T>, T>(s, out var result, ",", provider, default, default, default, default(T)))
		{
			throw new FormatException(s.ToString());
		}

		return result;
	}

	public static bool TryParse(ReadOnlySpan<char> s, IFormatProvider? provider, out Dimensions<T> result)
		=> NumericPairParser.TryParse<Dimensions<T>, T>(s, out result, ",", provider, default, default, default, default(T));
}
