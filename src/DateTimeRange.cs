using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable CS0660 // Тип определяет оператор == или оператор !=, но не переопределяет Object.Equals(object o)
#pragma warning disable CS0661 // Тип определяет оператор == или оператор !=, но не переопределяет Object.GetHashCode()

/// <summary>
/// Представляет пару даты, где первый будет всегда меньше второго (берётся минимум и максимум).
/// </summary>
[SuppressMessage("ReSharper", "FieldCanBeMadeReadOnly.Global")]
[SuppressMessage("ReSharper", "InconsistentNaming")]
public struct DateTimeRange : ITupleSequence<DateTime, TimeSpan>, IReadable<DateTime>, IBoundedRange<DateTime>,
	IDoubleTuple<DateTime>, ITuplePair<DateTime, DateTime>, ITuple, IKeyed3<DateTime, DateTime>, IElementList<DateTime>,
	IArity, ISpanCounter<DateTime>, ISearchable<DateTime>, IRange<DateTime>, IMovable<DateTime>, IComposable,
	RangeSplitter<DateTimeRange, DateTime>, RangeComparisons<DateTime>, IComparableValue<DateTimeRange>,
	IComparable<DateTimeRange>, IEquatable<DateTimeRange>, IOperationFactory<DateTime, DateTimeRange>,
	IPairedTuple<DateTimeRange, DateTime>, IPairAccessor<DateTimeRange, DateTime>, ISpanParser<DateTimeRange, DateTime>,
	IPairFactory<DateTimeRange, DateTime, DateTime>, IOperationFactory<(DateTime, DateTime), DateTimeRange>,
	IFromTuple<(DateTime, DateTime), DateTimeRange>, IDefaultable<DateTimeRange>,
	IEqualityOperators<DateTimeRange, DateTimeRange, bool>, IComparisonOperators<DateTimeRange, DateTimeRange, bool>,
	IAdditionOperators<DateTimeRange, TimeSpan, DateTimeRange>, ISubtractionOperators<DateTimeRange, TimeSpan, DateTimeRange>,
	RangeSplitter<DateTimeRange, DateOnly>, RangeComparisons<DateOnly>, IBoundedRange<DateOnly>, IDoubleTuple<DateOnly>,
	ITuplePair<DateOnly, DateOnly>, IKeyed3<DateOnly, DateOnly>, IElementList<DateOnly>, ISpanCounter<DateOnly>,
	ISearchable<DateOnly>, IRange<DateOnly>, IMovable<DateOnly>, IOperationFactory<DateOnly, DateTimeRange>,
	IPairedTuple<DateTimeRange, DateOnly>, IPairAccessor<DateTimeRange, DateOnly>, ISpanParser<DateTimeRange, DateOnly>,
	IPairFactory<DateTimeRange, DateOnly, DateOnly>, IOperationFactory<(DateOnly, DateOnly), DateTimeRange>,
	IFromTuple<(DateOnly, DateOnly), DateTimeRange>, IComparableValue<DateTime>, IComparable<DateTime>,
	IEquatable<DateTime>, IComparableValue<DateOnly>, IComparable<DateOnly>, IEquatable<DateOnly>,
	IEqualityOperators<DateTimeRange, DateTime, bool>, IComparisonOperators<DateTimeRange, DateTime, bool>,
	IEqualityOperators<DateTimeRange, TimeSpan, bool>, IComparisonOperators<DateTimeRange, TimeSpan, bool>,
	IEqualityOperators<DateTimeRange, DateOnly, bool>, IComparisonOperators<DateTimeRange, DateOnly, bool>,
	IReadOnlyList<DateTime>, IEnumerable<DateTime>, IEnumerable, IReadOnlyCollection<DateTime>, IFormattable,
	IComponentAccess<DateTimeRange, DateTime>, IParsable<DateTimeRange>, ISpanParsable<DateTimeRange>
{
	private static readonly DateTimeRange empty = new DateTimeRange(DateTime.MinValue, DateTime.MinValue);
	/// <summary>
	/// Возвращает пустое значение.
	/// </summary>
	public static DateTimeRange GetEmpty() => empty;
	/// <summary>
	/// Возвращает диапазон, у которого обе границы равны минимальной дате.
	/// </summary>
	public static readonly DateTimeRange AtMinimum = new DateTimeRange(DateTime.MinValue, DateTime.MinValue);
	/// <summary>
	/// Возвращает диапазон, охватывающий все даты.
	/// </summary>
	public static readonly DateTimeRange Everything = new DateTimeRange(DateTime.MinValue, DateTime.MaxValue);

#pragma warning disable CS0649
	/// <summary>
	/// Представляет собой дату начала.
	/// </summary>
	private readonly DateTime start;
	/// <summary>
	/// Представляет собой дату конца.
	/// </summary>
	private readonly DateTime end;
#pragma warning restore CS0649


	/// <summary>
	/// Инициализирует новый экземпляр структуры <see cref="DateTimeRange"/>.
	/// </summary>
	/// <param name="first">Дата старта.</param>
	/// <param name="second">Дата завершения.</param>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public DateTimeRange(DateTime first, DateTime second)
	{
		if (first < second)
		{
			this.start = first;
			this.end = second;
		}
		else
		{
			this.start = second;
			this.end = first;
		}
	}
	/// <summary>
	/// Инициализирует новый экземпляр структуры <see cref="DateTimeRange"/>.
	/// </summary>
	/// <param name="origin">Старт диапазона.</param>
	/// <param name="span">Длина диапазона.</param>
	/// <param name="symmetric"><b>True</b>, если диапазон откладывается от старта в обе стороны.</param>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public DateTimeRange(DateTime origin, TimeSpan span, bool symmetric = false)
	{
		var shifted = origin + span;

		if (symmetric)
			origin -= span;

		if (origin < shifted)
		{
			this.start = origin;
			this.end = shifted;
		}
		else
		{
			this.start = shifted;
			this.end = origin;
		}
	}
	/// <summary>
	/// Инициализирует новый экземпляр структуры <see cref="DateTimeRange"/>.
	/// </summary>
	/// <param name="first">Дата старта. Может быть больше, чем <paramref name="second"/>.</param>
	/// <param name="second">Дата завершения. Может быть меньше, чем <paramref name="first"/>.</param>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public DateTimeRange(DateOnly first, DateOnly second)
	{
		if (new DateTime(first.Year, first.Month, first.Day) < new DateTime(second.Year, second.Month, second.Day))
		{
			this.start = new DateTime(first.Year, first.Month, first.Day);
			this.end = new DateTime(second.Year, second.Month, second.Day);
		}
		else
		{
			this.start = new DateTime(second.Year, second.Month, second.Day);
			this.end = new DateTime(first.Year, first.Month, first.Day);
		}
	}


	/// <summary>
	/// Устанавливает значения параметров <see cref="Start"/> и <see cref="End"/>.
	/// </summary>
	/// <param name="first">Дата старта.</param>
	/// <param name="second">Дата завершения.</param>
	/// <returns>Диапазон который будет иметь указанные значения.</returns>
	/// <remarks>
	/// Данный метод автоматически ставит в соответствие заданные даты, то есть следит за чередованием.
	/// </remarks>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static DateTimeRange Between(DateTime first, DateTime second)
	{
		return new DateTimeRange(first, second);
	}
	/// <summary>
	/// Устанавливает значения параметров <see cref="Start"/> и <see cref="End"/>.
	/// </summary>
	/// <param name="first">Дата старта. Может быть больше, чем <paramref name="second"/>.</param>
	/// <param name="second">Дата завершения. Может быть меньше, чем <paramref name="first"/>.</param>
	/// <returns>Диапазон который будет иметь указанные значения.</returns>
	/// <remarks>
	/// Данный метод автоматически ставит в соответствие заданные даты, то есть следит за чередованием.
	/// </remarks>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static DateTimeRange BetweenDates(DateOnly first, DateOnly second)
	{
		return new DateTimeRange(first, second);
	}
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	static DateTimeRange IPairFactory<DateTimeRange, DateTime, DateTime>.CreatePair(DateTime first, DateTime second)
	{
		return new DateTimeRange(first, second);
	}


	/// <summary>
	/// Устанавливает значение <see cref="Start"/> на заданное.
	/// </summary>
	public DateTimeRange WithStart(DateTime value)
	{
		return new DateTimeRange(value, this.End);
	}
	/// <summary>
	/// Указывает новое значение <see cref="End"/> на заданное.
	/// </summary>
	public DateTimeRange WithEnd(DateTime value)
	{
		return new DateTimeRange(this.Start, value);
	}

	/// <summary>
	/// Возвращает дату начала.
	/// </summary>
	public DateTime Start => start;
	/// <summary>
	/// Возвращает дату начала без времени.
	/// </summary>
	public DateOnly StartDate => new DateOnly(this.Start.Year, this.Start.Month, this.Start.Day);
	DateOnly IBoundedRange<DateOnly>.Start => this.StartDate;

	/// <summary>
	/// Возвращает дату конца.
	/// </summary>
	public DateTime End => end;
	/// <summary>
	/// Возвращает дату конца без времени.
	/// </summary>
	public DateOnly EndDate => new DateOnly(this.End.Year, this.End.Month, this.End.Day);
	DateOnly IBoundedRange<DateOnly>.End => EndDate;


	/// <summary>
	/// Возвращает первую точку диапазона.
	/// </summary>
	public DateTime FirstPoint => this.Start;
	DateTime IPairFactory<DateTimeRange, DateTime, DateTime>.SerializableItem1 => this.Start;
	/// <summary>
	/// Возвращает вторую точку диапазона.
	/// </summary>
	public DateTime SecondPoint => this.End;
	DateTime IPairFactory<DateTimeRange, DateTime, DateTime>.SerializableItem2 => this.End;
	static DateTimeRange IPairFactory<DateTimeRange, DateOnly, DateOnly>.CreatePair(DateOnly first, DateOnly second) => BetweenDates(first, second);
	DateOnly IPairFactory<DateTimeRange, DateOnly, DateOnly>.SerializableItem1 => this.StartDate;
	DateOnly IPairFactory<DateTimeRange, DateOnly, DateOnly>.SerializableItem2 => this.EndDate;
	static DateTimeRange IDefaultable<DateTimeRange>.Default => GetEmpty();
	static DateTimeRange IOperationFactory<DateTime, DateTimeRange>.Create(DateTime value) => FromPoint(value);
	static DateTimeRange IOperationFactory<DateOnly, DateTimeRange>.Create(DateOnly value) => FromDateOnlyPoint(value);
	static DateTimeRange IOperationFactory<(DateTime, DateTime), DateTimeRange>.Create((DateTime, DateTime) value) => FromDateTimeTuple(value);
	static DateTimeRange IOperationFactory<(DateOnly, DateOnly), DateTimeRange>.Create((DateOnly, DateOnly) value) => FromDateOnlyTuple(value);
	static bool ISpanParser<DateTimeRange, DateTime>.TryParse(ReadOnlySpan<DateTime> span, out DateTimeRange result) => TryCreateFromSpan(span, out result);
	static bool ISpanParser<DateTimeRange, DateOnly>.TryParse(ReadOnlySpan<DateOnly> span, out DateTimeRange result) => TryCreateFromDateOnlySpan(span, out result);


	/// <summary>
	/// Возвращает первый элемент, представляющий начало диапазона.
	/// </summary>
	DateTime ITuplePair<DateTime, DateTime>.Item1 => this.FirstPoint;
	/// <summary>
	/// Возвращает первый элемент, представляющий начало диапазона.
	/// </summary>
	DateOnly ITuplePair<DateOnly, DateOnly>.Item1 => this.StartDate;
	/// <summary>
	/// Возвращает второй элемент, представляющий окончание диапазона.
	/// </summary>
	DateTime ITuplePair<DateTime, DateTime>.Item2 => this.SecondPoint;
	/// <summary>
	/// Возвращает второй элемент, представляющий окончание диапазона.
	/// </summary>
	DateOnly ITuplePair<DateOnly, DateOnly>.Item2 => this.EndDate;


	object System.Runtime.CompilerServices.ITuple.this[int index]
	{
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		get => index switch
		{
			0 => ((ITuplePair<DateTime, DateTime>)this).Item1,
			1 => ((ITuplePair<DateTime, DateTime>)this).Item2,
			_ => null,
		};
	}
	int System.Runtime.CompilerServices.ITuple.Length
	{
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		get => 2;
	}
	static int IArity.Arity => 2;


	/// <summary>
	/// Возвращает временной промежуток <see cref="TimeSpan"/>.
	/// </summary>
	public TimeSpan Duration => this.End - this.Start;
	/// <summary>
	/// Возвращает ёмкость диапазона в тиках.
	/// </summary>
	public long DurationTicks => this.Duration.Ticks;
	/// <summary>
	/// Если значения <see cref="Start"/> и <see cref="End"/> одинаковые, тогда возвращает <b>True</b>. В противном случае
	/// <b>False</b>.
	/// </summary>
	public bool IsEmpty => this.Start == this.End;
	/// <summary>
	/// Возвращает длину диапазона по времени.
	/// </summary>
	public TimeSpan Length => this.End - this.Start;
	/// <summary>
	/// Возвращает точку посередине диапазона.
	/// </summary>
	public DateTime Midpoint => this.Start + this.Length / 2.0;


	/// <summary>
	/// Сравнивает этот экземпляр с указанным диапазоном.
	/// </summary>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public int CompareTo(DateTimeRange other) => RangeComparisons<DateTime>.uno(this, other);


	/// <summary>
	/// Определяет, представляет ли этот экземпляр то же значение, что и указанный экземпляр <see cref="DateTimeRange" />.
	/// </summary>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public bool Equals(DateTimeRange other) => RangeComparisons<DateTime>.unn(this, other);
	/// <summary>
	/// Сравнивает два диапазона.
	/// </summary>
	/// <returns>Если оба диапазона имеют одинаковые значения <see cref="Start"/> и <see cref="End"/>, вернёт
	/// <b>True</b>.</returns>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool operator ==(DateTimeRange left, DateTimeRange right)
	{
		return left.start == right.start && left.end == right.end;
	}
	/// <summary>
	/// Сравнивает два диапазона.
	/// </summary>
	/// <returns>Если <b>False</b>, тогда диапазоны имеют одинаковые значения
	/// <see cref="Start"/> и <see cref="End"/>, в противном случае <b>True</b>.</returns>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool operator !=(DateTimeRange left, DateTimeRange right) => !(left == right);
	/// <summary>
	/// Определяет, имеет ли указанный объект то же значение, что и текущий объект.
	/// </summary>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public override bool Equals(object obj)
	{
		return obj is DateTimeRange range && this.Equals(range)
			|| obj is IBoundedRange<DateTime> bounded
				&& RangeComparisons<DateTime>.unn<DateTimeRange, IBoundedRange<DateTime>>(this, bounded)
			|| obj is IBoundedRange<DateOnly> boundedDates
				&& RangeComparisons<DateOnly>.unn<DateTimeRange, IBoundedRange<DateOnly>>(this, boundedDates);
	}
	/// <summary>
	/// Получает хэш-код для текущего диапазона.
	/// </summary>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public override int GetHashCode() => (int)Start.Ticks ^ (int)End.Ticks;


	/// <summary>
	/// Проверяет, больше ли первый диапазон левого операнда по сравнению со вторым.
	/// </summary>
	/// <param name="left">Первый диапазон.</param>
	/// <param name="right">Второй диапазон.</param>
	/// <returns>Если первый диапазон больше, тогда <b>True</b>, в противном случае <b>False</b>.</returns>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool operator >(DateTimeRange left, DateTimeRange right) => RangeComparisons<DateTime>.unp(left, right);
	/// <summary>
	/// Проверяет, больше или равно левый операнд чем правый.
	/// </summary>
	/// <param name="left">Первый диапазон.</param>
	/// <param name="right">Второй диапазон.</param>
	/// <returns>Если левый операнд больше или равен, вернёт <b>True</b>. В противном случае <b>False</b>.</returns>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool operator >=(DateTimeRange left, DateTimeRange right) => RangeComparisons<DateTime>.unq(left, right);
	/// <summary>
	/// Проверяет, меньше ли первый диапазон левого операнда по сравнению со вторым.
	/// </summary>
	/// <param name="left">Первый диапазон.</param>
	/// <param name="right">Второй диапазон.</param>
	/// <returns>Если первый диапазон меньше, тогда <b>True</b>, в противном случае <b>False</b>.</returns>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool operator <(DateTimeRange left, DateTimeRange right) => RangeComparisons<DateTime>.unr(left, right);
	/// <summary>
	/// Проверяет, меньше или равно левый операнд чем правый.
	/// </summary>
	/// <param name="left">Первый диапазон.</param>
	/// <param name="right">Второй диапазон.</param>
	/// <returns>Если левый операнд меньше или равен, вернёт <b>True</b>. В противном случае <b>False</b>.</returns>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool operator <=(DateTimeRange left, DateTimeRange right) => RangeComparisons<DateTime>.uns(left, right);


	/// <summary>
	/// Проверяет, больше ли левый операнд чем правый.
	/// </summary>
	/// <returns>Если левый операнд больше, вернёт <b>True</b>. В противном случае <b>False</b>.</returns>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool operator >(DateTimeRange range, TimeSpan span) => range.Duration > span;
	/// <summary>
	/// Проверяет, меньше ли левый операнд чем правый.
	/// </summary>
	/// <returns>Если левый операнд меньше, вернёт <b>True</b>. В противном случае <b>False</b>.</returns>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool operator <(DateTimeRange range, TimeSpan span) => range.Duration < span;
	/// <summary>
	/// Проверяет, больше или равно левый операнд чем правый.
	/// </summary>
	/// <returns>Если левый операнд больше или равен, вернёт <b>True</b>. В противном случае <b>False</b>.</returns>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool operator >=(DateTimeRange range, TimeSpan span) => range.Duration >= span;
	/// <summary>
	/// Проверяет, меньше или равно левый операнд чем правый.
	/// </summary>
	/// <returns>Если левый операнд меньше или равен, вернёт <b>True</b>. В противном случае <b>False</b>.</returns>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool operator <=(DateTimeRange range, TimeSpan span) => range.Duration <= span;
	/// <summary>
	/// Проверяет, равны ли левый и правый операнды.
	/// </summary>
	/// <returns>Если равны, вернёт <b>True</b>. В противном случае <b>False</b>.</returns>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool operator ==(DateTimeRange range, TimeSpan span) => range.Duration == span;
	/// <summary>
	/// Проверяет, не равны ли левый и правый операнды.
	/// </summary>
	/// <returns>Если не равны, вернёт <b>True</b>. В противном случае <b>False</b>.</returns>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool operator !=(DateTimeRange range, TimeSpan span) => range.Duration != span;


	/// <summary>
	/// Проверяет, меньше ли левый операнд чем правый.
	/// </summary>
	/// <returns>Если левый операнд меньше, вернёт <b>True</b>. В противном случае <b>False</b>.</returns>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool operator <(TimeSpan span, DateTimeRange range) => range.Duration > span;
	/// <summary>
	/// Проверяет, больше ли левый операнд чем правый.
	/// </summary>
	/// <returns>Если левый операнд больше, вернёт <b>True</b>. В противном случае <b>False</b>.</returns>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool operator >(TimeSpan span, DateTimeRange range) => range.Duration < span;
	/// <summary>
	/// Проверяет, меньше или равно левый операнд чем правый.
	/// </summary>
	/// <returns>Если левый операнд меньше или равен, вернёт <b>True</b>. В противном случае <b>False</b>.</returns>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool operator <=(TimeSpan span, DateTimeRange range) => range.Duration >= span;
	/// <summary>
	/// Проверяет, больше или равно левый операнд чем правый.
	/// </summary>
	/// <returns>Если левый операнд больше или равен, вернёт <b>True</b>. В противном случае <b>False</b>.</returns>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool operator >=(TimeSpan span, DateTimeRange range) => range.Duration <= span;
	/// <summary>
	/// Проверяет, равны ли левый и правый операнды.
	/// </summary>
	/// <returns>Если равны, вернёт <b>True</b>. В противном случае <b>False</b>.</returns>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool operator ==(TimeSpan span, DateTimeRange range) => range.Duration == span;
	/// <summary>
	/// Проверяет, не равны ли левый и правый операнды.
	/// </summary>
	/// <returns>Если не равны, вернёт <b>True</b>. В противном случае <b>False</b>.</returns>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool operator !=(TimeSpan span, DateTimeRange range) => range.Duration != span;


	/// <summary>
	/// Определяет, содержит ли этот диапазон указанную дату.
	/// </summary>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public bool Equals(DateTime date) => RangeComparisons<DateTime>.unw(this, date);


	/// <summary>
	/// Сравнивает диапазон с указанной датой.
	/// </summary>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public int CompareTo(DateTime date) => RangeComparisons<DateTime>.unv(this, date);
	/// <summary>
	/// Сопоставляет диапазон с датой.
	/// </summary>
	/// <returns>Если диапазон содержит соответственную дату, вернёт <b>True</b>. В противном случае <b>False</b>.
	/// </returns>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool operator ==(DateTimeRange range, DateTime date) => RangeComparisons<DateTime>.unw(range, date);
	/// <summary>
	/// Сопоставляет диапазон с датой.
	/// </summary>
	/// <returns>Если диапазон не содержит соответственную дату, вернёт <b>True</b>. В противном случае <b>False</b>.
	/// </returns>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool operator !=(DateTimeRange range, DateTime date) => RangeComparisons<DateTime>.uny(range, date);
	/// <summary>
	/// Сопоставляет диапазон с датой.
	/// </summary>
	/// <returns>Если диапазон больше соответственной даты, вернёт <b>True</b>. В противном случае <b>False</b>.
	/// </returns>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool operator >(DateTimeRange range, DateTime date) => RangeComparisons<DateTime>.uoa(range, date);
	/// <summary>
	/// Сопоставляет диапазон с датой.
	/// </summary>
	/// <returns>Если диапазон больше или равен соответственной дате, вернёт <b>True</b>. В противном случае <b>False</b>.
	/// </returns>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool operator >=(DateTimeRange range, DateTime date) => RangeComparisons<DateTime>.uoc(range, date);
	/// <summary>
	/// Сопоставляет диапазон с датой.
	/// </summary>
	/// <returns>Если диапазон меньше чем соответственная дата, вернёт <b>True</b>. В противном случае <b>False</b>.
	/// </returns>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool operator <(DateTimeRange range, DateTime date) => RangeComparisons<DateTime>.uoe(range, date);
	/// <summary>
	/// Сопоставляет диапазон с датой.
	/// </summary>
	/// <returns>
	/// Если диапазон меньше или равен чем соответственная дата, вернёт <b>True</b>. В противном случае <b>False</b>.
	/// </returns>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool operator <=(DateTimeRange range, DateTime date) => RangeComparisons<DateTime>.uog(range, date);
	/// <summary>
	/// Сопоставляет диапазон с датой.
	/// </summary>
	/// <returns>Если диапазон содержит соответственную дату, вернёт <b>True</b>. В противном случае <b>False</b>.
	/// </returns>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool operator ==(DateTime date, DateTimeRange range) => RangeComparisons<DateTime>.uoi(date, range);
	/// <summary>
	/// Сопоставляет диапазон с датой.
	/// </summary>
	/// <returns>Если диапазон не содержит соответственную дату, вернёт <b>True</b>. В противном случае <b>False</b>.
	/// </returns>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool operator !=(DateTime date, DateTimeRange range) => RangeComparisons<DateTime>.uoj(date, range);
	/// <summary>
	/// Сопоставляет диапазон с датой.
	/// </summary>
	/// <returns>Если дата больше соответственной даты диапазона, вернёт <b>True</b>. В противном случае <b>False</b>.
	/// </returns>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool operator >(DateTime date, DateTimeRange range) => RangeComparisons<DateTime>.uok(date, range);
	/// <summary>
	/// Сопоставляет диапазон с датой.
	/// </summary>
	/// <returns>
	/// Если дата больше или равна соответственной дате диапазона, вернёт <b>True</b>. В противном случае
	/// <b>False</b>.
	/// </returns>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool operator >=(DateTime date, DateTimeRange range) => RangeComparisons<DateTime>.uol(date, range);
	/// <summary>
	/// Сопоставляет диапазон с датой.
	/// </summary>
	/// <returns>Если дата меньше соответственной даты диапазона, вернёт <b>True</b>. В противном случае
	/// <b>False</b>.
	/// </returns>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool operator <(DateTime date, DateTimeRange range) => RangeComparisons<DateTime>.uom(date, range);
	/// <summary>
	/// Сопоставляет диапазон с датой.
	/// </summary>
	/// <returns>
	/// Если дата меньше или равна соответственной дате диапазона, вернёт <b>True</b>. В противном случае <b>False</b>.
	/// </returns>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool operator <=(DateTime date, DateTimeRange range) => RangeComparisons<DateTime>.uon(date, range);


	/// <summary>
	/// Определяет, содержит ли этот диапазон указанную дату.
	/// </summary>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public bool Equals(DateOnly date) => RangeComparisons<DateOnly>.unw(this, date);


	/// <summary>
	/// Сравнивает диапазон с указанной датой.
	/// </summary>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public int CompareTo(DateOnly date) => RangeComparisons<DateOnly>.unv(this, date);
	/// <summary>
	/// Сопоставляет диапазон с датой.
	/// </summary>
	/// <returns>Если диапазон содержит соответственную дату, вернёт <b>True</b>. В противном случае <b>False</b>.
	/// </returns>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool operator ==(DateTimeRange range, DateOnly date) => RangeComparisons<DateOnly>.unw(range, date);
	/// <summary>
	/// Сопоставляет диапазон с датой.
	/// </summary>
	/// <returns>Если диапазон не содержит соответственную дату, вернёт <b>True</b>. В противном случае <b>False</b>.
	/// </returns>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool operator !=(DateTimeRange range, DateOnly date) => RangeComparisons<DateOnly>.uny(range, date);
	/// <summary>
	/// Сопоставляет диапазон с датой.
	/// </summary>
	/// <returns>Если диапазон больше соответственной даты, вернёт <b>True</b>. В противном случае <b>False</b>.
	/// </returns>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool operator >(DateTimeRange range, DateOnly date) => RangeComparisons<DateOnly>.uoa(range, date);
	/// <summary>
	/// Сопоставляет диапазон с датой.
	/// </summary>
	/// <returns>Если диапазон больше или равен соответственной дате, вернёт <b>True</b>. В противном случае <b>False</b>.
	/// </returns>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool operator >=(DateTimeRange range, DateOnly date) => RangeComparisons<DateOnly>.uoc(range, date);
	/// <summary>
	/// Сопоставляет диапазон с датой.
	/// </summary>
	/// <returns>Если диапазон меньше чем соответственная дата, вернёт <b>True</b>. В противном случае <b>False</b>.
	/// </returns>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool operator <(DateTimeRange range, DateOnly date) => RangeComparisons<DateOnly>.uoe(range, date);
	/// <summary>
	/// Сопоставляет диапазон с датой.
	/// </summary>
	/// <returns>
	/// Если диапазон меньше или равен чем соответственная дата, вернёт <b>True</b>. В противном случае <b>False</b>.
	/// </returns>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool operator <=(DateTimeRange range, DateOnly date) => RangeComparisons<DateOnly>.uog(range, date);
	/// <summary>
	/// Сопоставляет диапазон с датой.
	/// </summary>
	/// <returns>Если диапазон содержит соответственную дату, вернёт <b>True</b>. В противном случае <b>False</b>.
	/// </returns>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool operator ==(DateOnly date, DateTimeRange range) => RangeComparisons<DateOnly>.uoi(date, range);
	/// <summary>
	/// Сопоставляет диапазон с датой.
	/// </summary>
	/// <returns>Если диапазон не содержит соответственную дату, вернёт <b>True</b>. В противном случае <b>False</b>.
	/// </returns>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool operator !=(DateOnly date, DateTimeRange range) => RangeComparisons<DateOnly>.uoj(date, range);
	/// <summary>
	/// Сопоставляет диапазон с датой.
	/// </summary>
	/// <returns>Если дата больше соответственной даты диапазона, вернёт <b>True</b>. В противном случае <b>False</b>.
	/// </returns>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool operator >(DateOnly date, DateTimeRange range) => RangeComparisons<DateOnly>.uok(date, range);
	/// <summary>
	/// Сопоставляет диапазон с датой.
	/// </summary>
	/// <returns>
	/// Если дата больше или равна соответственной дате диапазона, вернёт <b>True</b>. В противном случае
	/// <b>False</b>.
	/// </returns>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool operator >=(DateOnly date, DateTimeRange range) => RangeComparisons<DateOnly>.uol(date, range);
	/// <summary>
	/// Сопоставляет диапазон с датой.
	/// </summary>
	/// <returns>Если дата меньше соответственной даты диапазона, вернёт <b>True</b>. В противном случае
	/// <b>False</b>.
	/// </returns>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool operator <(DateOnly date, DateTimeRange range) => RangeComparisons<DateOnly>.uom(date, range);
	/// <summary>
	/// Сопоставляет диапазон с датой.
	/// </summary>
	/// <returns>
	/// Если дата меньше или равна соответственной дате диапазона, вернёт <b>True</b>. В противном случае <b>False</b>.
	/// </returns>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool operator <=(DateOnly date, DateTimeRange range) => RangeComparisons<DateOnly>.uon(date, range);


	/// <summary>
	/// Рассматривает заданную дату как одинаковый диапазон (<see cref="Start"/> и <see cref="End"/> имеют одинаковые
	/// значения).
	/// </summary>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static DateTimeRange FromPoint(DateTime point) => new DateTimeRange(point, point);
	/// <summary>
	/// Рассматривает заданную дату как одинаковый диапазон (<see cref="Start"/> и <see cref="End"/> имеют одинаковые
	/// значения).
	/// </summary>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static DateTimeRange FromDateOnlyPoint(DateOnly point) => new DateTimeRange(point, point);


	/// <summary>
	/// Представляет в виде <seealso cref="DateTimeRange"/> из <see cref="ValueTuple{T1, T2}"/>.
	/// </summary>
	/// <param name="tuple">Кортеж.</param>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static DateTimeRange FromDateOnlyTuple(ValueTuple<DateOnly, DateOnly> tuple) => new DateTimeRange(tuple.Item1, tuple.Item2);
	/// <summary>
	/// Представляет <seealso cref="DateTimeRange"/> в виде <see cref="ValueTuple{T1, T2}"/>.
	/// </summary>
	/// <param name="range">Диапазон.</param>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static (DateOnly Start, DateOnly End) ToDateOnlyTuple(DateTimeRange range) => (range.StartDate, range.EndDate);


	/// <summary>
	/// Представляет в виде <seealso cref="ValueTuple{T1, T2}"/> из <seealso cref="DateTimeRange"/>.
	/// </summary>
	/// <param name="range">Диапазон.</param>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static (DateTime Start, DateTime End) ToDateTimeTuple(DateTimeRange range) => (range.Start, range.End);
	/// <summary>
	/// Представляет в виде <seealso cref="DateTimeRange"/> из <see cref="ValueTuple{T1, T2}"/>.
	/// </summary>
	/// <param name="tuple">Кортеж.</param>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static DateTimeRange FromDateTimeTuple(ValueTuple<DateTime, DateTime> tuple) => new DateTimeRange(tuple.Item1, tuple.Item2);
	/// <summary>
	/// Возвращает временной промежуток <see cref="TimeSpan"/>.
	/// </summary>
	/// <param name="range">Значение.</param>
	/// <returns>Ёмкость диапазона.</returns>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static TimeSpan ToDuration(DateTimeRange range) => range.Duration;
	/// <summary>
	/// Представляет в виде <see cref="RangeTuple{T}"/> из первой и второй точек диапазона.
	/// </summary>
	/// <param name="range">Диапазон.</param>
	/// <returns>Кортеж диапазона.</returns>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static RangeTuple<DateTime> ToRange(DateTimeRange range) => new RangeTuple<DateTime>(range.FirstPoint, range.SecondPoint);
	/// <summary>
	/// Смещает диапазон относительно заданного значения.
	/// </summary>
	/// <param name="range">Значение для смещения.</param>
	/// <param name="offset">Смещение.</param>
	/// <returns>Смещённый диапазон.</returns>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static DateTimeRange Shift(DateTimeRange range, TimeSpan offset)
	{
		return new DateTimeRange(range.Start + offset, range.End + offset);
	}
	/// <summary>
	/// Смещает диапазон назад.
	/// </summary>
	/// <param name="range">Диапазон.</param>
	/// <param name="offset">Число, которое рассматривается как смещение.</param>
	/// <returns>Смещённый диапазон.</returns>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static DateTimeRange Unshift(DateTimeRange range, TimeSpan offset)
	{
		return new DateTimeRange(range.Start - offset, range.End - offset);
	}
	static DateTimeRange IAdditionOperators<DateTimeRange, TimeSpan, DateTimeRange>.operator +(DateTimeRange range, TimeSpan offset)
	{
		return Shift(range, offset);
	}
	static DateTimeRange ISubtractionOperators<DateTimeRange, TimeSpan, DateTimeRange>.operator -(DateTimeRange range, TimeSpan offset)
	{
		return Unshift(range, offset);
	}
	/// <summary>
	/// Вычисляет, сколько раз заданный промежуток укладывается в длительность диапазона.
	/// </summary>
	/// <param name="range">Диапазон.</param>
	/// <param name="unit">Делитель.</param>
	/// <returns>
	/// Отношение длительности диапазона к <paramref name="unit"/>, либо положительную
	/// бесконечность, если <paramref name="unit"/> равно 0.
	/// </returns>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static double RatioTo(DateTimeRange range, TimeSpan unit)
	{
		return unit.Ticks != 0 ? range.Duration.TotalSeconds / unit.TotalSeconds : double.PositiveInfinity;
	}


	/// <summary>
	/// Расширяет диапазон относительно заданного значения.
	/// </summary>
	/// <param name="margin">Значение смещения.</param>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public DateTimeRange Expand(TimeSpan margin) => new DateTimeRange(Start - margin, End + margin);

	public DateTimeRange Shrink(TimeSpan margin) => new DateTimeRange(Start + margin, End - margin);

	public static bool AreEqual(DateTimeRange left, DateTimeRange right) => left == right;
	/// <summary>
	/// Сужает диапазон до заданного значения.
	/// </summary>
	/// <param name="margin">Значение смещения.</param>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public DateTimeRange Narrow(TimeSpan margin)
	{
		var first = Start + margin;
		var second = End - margin;

		return first <= second ? new DateTimeRange(first, second) : new DateTimeRange(Midpoint, Midpoint);
	}


	/// <summary>
	/// Вычисляет разность двух диапазонов.
	/// </summary>
	/// <param name="first">Первый диапазон.</param>
	/// <param name="second">Второй диапазон.</param>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static BindingOptions<DateTimeRange> Subtract(DateTimeRange first, DateTimeRange second)
	{
		return RangeSplitter<DateTimeRange, DateTime>.uou(first, second);
	}
	/// <summary>
	/// Получает диапазон пересечения двух диапазонов.
	/// </summary>
	/// <param name="first">Первый диапазон.</param>
	/// <param name="second">Второй диапазон.</param>
	/// <returns>Диапазон перекрёстка.</returns>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static DateTimeRange Intersect(DateTimeRange first, DateTimeRange second)
	{
		return RangeSplitter<DateTimeRange, DateTime>.uos(first, second);
	}
	/// <summary>
	/// Разделяет два диапазона и возвращает результат в виде кортежа.
	/// </summary>
	/// <param name="first">Первый диапазон.</param>
	/// <param name="second">Второй диапазон.</param>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static (DateTimeRange, DateTimeRange) Split(DateTimeRange first, DateTimeRange second)
	{
		return RangeSplitter<DateTimeRange, DateTime>.uow(first, second);
	}


	/// <summary>
	/// Проверяет, вписывается ли заданная дата в диапазон.
	/// </summary>
	/// <returns>Если соответствует условиям, вернёт <b>True</b>. В противном случае <b>False</b>.</returns>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public bool Contains(DateTime date) => RangeComparisons<DateTime>.unt(this, date);
	/// <summary>
	/// Разбивает диапазон на точки с заданным шагом.
	/// </summary>
	/// <param name="step">Единица времени.</param>
	/// <param name="excludeBounds"><b>True</b>, если исключить первое и последнее значение.</param>
	public IEnumerable<DateTime> EnumerateByStep(TimeSpan step, bool excludeBounds = false)
	{
		var current = Start;

		if (!excludeBounds)
		{
			yield return current;
		}

		while ((current += step) < End)
		{
			yield return current;
		}

		if (!excludeBounds && current == End)
		{
			yield return current;
		}
	}
	/// <summary>
	/// Разбивает диапазон на заданное количество равноотстоящих точек.
	/// </summary>
	/// <param name="count">Количество точек.</param>
	public IEnumerable<DateTime> EnumerateByCount(int count)
	{
		if (count < 1)
		{
			yield break;
		}

		if (count == 1)
		{
			yield return this.Start;

			yield break;
		}

		if (count == 2)
		{
			yield return Start;
			yield return End;

			yield break;
		}

		if (count == 3)
		{
			yield return Start;
			yield return Midpoint;
			yield return End;

			yield break;
		}

		var current = Start;

		yield return current;

		var step = Duration / (count - 1);

		for (var index = 1; index < count - 1; index++)
		{
			yield return current += step;
		}

		yield return End;
	}


	/// <summary>
	/// Представляет границы <see cref="Start"/> и <see cref="End"/> с заданным часовым поясом.
	/// </summary>
	/// <param name="zone">Часовой пояс. Если равно <b>null</b>, используется локальное время.</param>
	/// <param name="actual">Используется для работы с фактическими датами.</param>
	public DateTimeRange ToUniversalRange(TimeZoneInfo zone = null, bool actual = false)
	{
		return Start.Kind != End.Kind || Start.Kind != DateTimeKind.Local || (zone != null && TimeZoneInfo.Local != zone)
			? (zone != null ? new DateTimeRange(DateTimeHelpers.ConvertFromZone(Start, zone, actual), DateTimeHelpers.ConvertFromZone(End, zone, actual)) :
			new DateTimeRange(DateTimeHelpers.ToLocal(Start, false, actual), DateTimeHelpers.ToLocal(End, false, actual)))
			: this;
	}
	/// <summary>
	/// Устанавливает <see cref="Start"/> и <see cref="End"/> на пересчитанные с <see cref="TimeZoneInfo"/>
	/// значения.
	/// </summary>
	/// <param name="zone">Часовой пояс. Если равно <b>null</b>, используется <b>Local</b>.</param>
	/// <param name="actual">Используется для работы с фактическими датами.</param>
	public DateTimeRange ToLocalRange(TimeZoneInfo zone = null, bool actual = false)
	{
		if ((zone == null || !actual) && Start.Kind == End.Kind && Start.Kind == DateTimeKind.Utc)
		{
			return this;
		}

		zone ??= TimeZoneInfo.Local;

		return new DateTimeRange(DateTimeHelpers.ToUtcKind(Start, zone, actual), DateTimeHelpers.ToUtcKind(End, zone, actual));
	}


	/// <summary>
	/// Возвращает строковое представление диапазона.
	/// </summary>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public override string ToString() => RangeComparisons<DateTime>.uoo(this, null, Strings.Lookup(""), false, "[", "]");
	/// <summary>
	/// Конвертирует в строковый вид.
	/// </summary>
	/// <param name="format">Формат элементов диапазона.</param>
	/// <param name="separator">Элемент-разделитель. По умолчанию: <b> - </b>.</param>
	/// <param name="provider">Формат-провайдер.</param>
	/// <param name="open">Открывающий символ. По умолчанию: <b> [ </b>.</param>
	/// <param name="close">Закрывающий символ. По умолчанию: <b> ] </b>.</param>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public string FormatWith(string format, string separator = " - ", IFormatProvider provider = null,
		string open = "[", string close = "]")
	{
		return RangeComparisons<DateTime>.uop(FirstPoint, SecondPoint, format, null, separator, provider, false, open, close);
	}
	/// <summary>
	/// Конвертирует в строковый вид.
	/// </summary>
	/// <param name="format">Формат элементов диапазона.</param>
	/// <param name="provider">Формат-провайдер.</param>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public string ToString(string format, IFormatProvider provider)
	{
		return RangeComparisons<DateTime>.uop(FirstPoint, SecondPoint, format, null, Strings.Lookup(""), provider, false, "[", "]");
	}


	/// <summary>
	/// Пытается создать диапазон из элементов <see cref="ReadOnlySpan{T}" />.
	/// </summary>
	/// <returns>
	/// <b>True</b>, если диапазон создан успешно, в противном случае — <b>False</b>.
	/// </returns>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool TryCreateFromSpan(ReadOnlySpan<DateTime> values, out DateTimeRange range)
	{
		if (values.Length < 2)
		{
			range = default;

			return false;
		}

		range = Between(values[0], values[1]);

		return true;
	}
	/// <summary>
	/// Пытается создать диапазон из элементов <see cref="ReadOnlySpan{T}" />.
	/// </summary>
	/// <returns>
	/// <b>True</b>, если диапазон создан успешно, в противном случае — <b>False</b>.
	/// </returns>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool TryCreateFromDateOnlySpan(ReadOnlySpan<DateOnly> values, out DateTimeRange range)
	{
		if (values.Length < 2)
		{
			range = default;

			return false;
		}

		range = BetweenDates(values[0], values[1]);

		return true;
	}
	/// <summary>
	/// Пытается записать границы диапазона в заданный <see cref="Span{T}" />.
	/// </summary>
	/// <returns>
	/// <b>True</b>, если запись выполнена успешно, в противном случае — <b>False</b>.
	/// </returns>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public bool TryFormatSpan(Span<DateTime> destination, out int written)
	{
		written = 0;

		if (destination.Length < 2)
		{
			return false;
		}

		destination[0] = this.FirstPoint;
		destination[1] = this.SecondPoint;
		written = 2;

		return true;
	}
	/// <summary>
	/// Пытается записать границы диапазона в заданный <see cref="Span{T}" />.
	/// </summary>
	/// <returns>
	/// <b>True</b>, если запись выполнена успешно, в противном случае — <b>False</b>.
	/// </returns>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public bool TryFormatSpan(Span<DateOnly> destination, out int written)
	{
		written = 0;

		if (destination.Length < 2)
		{
			return false;
		}

		destination[0] = this.StartDate;
		destination[1] = this.EndDate;
		written = 2;

		return true;
	}


	/// <summary>
	/// Преобразует строковое представление диапазона в соответствующий эквивалент <see cref="DateTimeRange" />, используя
	/// указанные сведения о культурном формате и стиле.
	/// </summary>
	public static DateTimeRange Parse(string text, IFormatProvider provider = null)
	{
		return !NumericPairParser.TryParsePair<DateTimeRange, DateTime>(text.AsSpan(), out DateTimeRange range, Strings.Lookup(""), provider,
			default, default, default, default(DateTime)) ? default : range;
	}
	/// <summary>
	/// Преобразует строковое представление диапазона в соответствующий эквивалент <see cref="DateTimeRange" />, используя
	/// указанные сведения о культурном формате и стиле.
	/// </summary>
	/// <returns>
	/// <b>True</b>, если разбор выполнен успешно, в противном случае — <b>False</b>.
	/// </returns>
	public static bool TryParse([NotNullWhen(true)] string text, IFormatProvider provider, [MaybeNullWhen(false)] out DateTimeRange range)
	{
		return NumericPairParser.TryParsePair<DateTimeRange, DateTime>(text.AsSpan(), out range, Strings.Lookup(""), provider,
			default, default, default, default(DateTime));
	}
	/// <summary>
	/// Преобразует строковое представление диапазона в соответствующий эквивалент <see cref="DateTimeRange" />, используя
	/// указанные сведения о культурном формате и стиле.
	/// </summary>
	public static DateTimeRange ParseSpan(ReadOnlySpan<char> text, IFormatProvider provider = null)
	{
		return !NumericPairParser.TryParsePair<DateTimeRange, DateTime>(text, out DateTimeRange range, Strings.Lookup(""), provider,
			default, default, default, default(DateTime)) ? default : range;
	}
	/// <summary>
	/// Преобразует строковое представление диапазона в соответствующий эквивалент <see cref="DateTimeRange" />, используя
	/// указанные сведения о культурном формате и стиле.
	/// </summary>
	/// <returns>
	/// <b>True</b>, если разбор выполнен успешно, в противном случае — <b>False</b>.
	/// </returns>
	public static bool TryParseSpan(ReadOnlySpan<char> text, IFormatProvider provider, out DateTimeRange range)
	{
		return NumericPairParser.TryParsePair<DateTimeRange, DateTime>(text, out range, Strings.Lookup(""), provider,
			default, default, default, default(DateTime));
	}
	static DateTimeRange ISpanParsable<DateTimeRange>.Parse(ReadOnlySpan<char> text, IFormatProvider provider)
	{
		return ParseSpan(text, provider);
	}
	static bool ISpanParsable<DateTimeRange>.TryParse(ReadOnlySpan<char> text, IFormatProvider provider, out DateTimeRange range)
	{
		return TryParseSpan(text, provider, out range);
	}


	int IReadOnlyCollection<DateTime>.Count => 2;
	IEnumerator<DateTime> IEnumerable<DateTime>.GetEnumerator()
	{
		return (IEnumerator<DateTime>)new RangeEnumerator<DateTime>(FirstPoint, SecondPoint);
	}
	IEnumerator IEnumerable.GetEnumerator()
	{
		return (IEnumerator)new RangeEnumerator<DateTime>(FirstPoint, SecondPoint);
	}

	DateTime IReadOnlyList<DateTime>.this[int index] => index switch
	{
		0 => FirstPoint,
		1 => SecondPoint,
		_ => throw new IndexOutOfRangeException(Strings.Lookup("")),
	};

	/// <summary>The range's date: the moment it starts.</summary>
	public DateTime Date => Start;
}
