using System;
using System.Runtime.CompilerServices;

/// <summary>
/// Члены размера, которых требуют его интерфейсы: равенство, число составляющих и фабрики.
/// </summary>
public partial struct Dimensions<T>
{
	public bool Equals(Dimensions<T> other) => Width == other.Width && Height == other.Height;

	/// <summary>
	/// Сравнивает с упакованным размером (ширина в старших 16 битах, высота в младших).
	/// </summary>
	public bool Equals(RegionOffset offset)
	{
		uint packed = (uint)offset;
		return Width == T.CreateTruncating(packed >> 16) && Height == T.CreateTruncating(packed & 0xFFFF);
	}

	int ITuple.Length => 2;

	static Dimensions<T> IDefaultable<Dimensions<T>>.Default => default;

	static Dimensions<T> IOperationFactory<T, Dimensions<T>>.Create(T value) => Uniform(value);

	static Dimensions<T> IOperationFactory<(T, T), Dimensions<T>>.Create((T, T) tuple) => FromTuple(tuple);

	bool ISpanCounter<T>.TryCopyTo(Span<T> destination, out int written) => TryWriteTo(destination, out written);

	static bool ISpanParser<Dimensions<T>, T>.TryParse(ReadOnlySpan<T> values, out Dimensions<T> result) => TryFromSpan(values, out result);
}
