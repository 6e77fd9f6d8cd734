using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

/// <summary>
/// Перечисление, элементы которого сами являются перечислениями того же типа.
/// </summary>
public interface IChainedEnumerable<out T> : IEnumerable<T> where T : IEnumerable<T>
{
    IEnumerator IEnumerable.GetEnumerator()
    {
        return ((IEnumerable<T>)this).GetEnumerator();
    }
}

/// <summary>
/// Кортеж из пары элементов с разбором из span.
/// </summary>
public interface IPairedTuple<TSelf, T> : IElementList<T>, IArity, ISpanCounter<T>, ITuple, IPairAccessor<TSelf, T>, ISpanParser<TSelf, T>
    where TSelf : IPairedTuple<TSelf, T>
{
    /// <summary>
    /// Null means the pair has no element names.
    /// </summary>
    public static virtual string[] ComponentNames => null;
}

/// <summary>
/// Пара из двух элементов.
/// </summary>
public interface ITuplePair<T1, T2> : ITuple, IKeyed3<T1, T2>
    where T1 : allows ref struct
    where T2 : allows ref struct
{
    T1 Item1 { get; }

    T2 Item2 { get; }

    int ITuple.Length => 2;
}

/// <summary>
/// Пара из двух элементов одного типа.
/// </summary>
public interface IDoubleTuple<T> : ITuplePair<T, T>, ITuple, IKeyed3<T, T>, IElementList<T>, IArity, ISpanCounter<T>
{
    /// <summary>
    /// The arity is fixed at 2 whatever the element values are.
    /// </summary>
    static int IArity.Arity => 2;

    /// <summary>
    /// Копирует оба элемента в span, если он вмещает их и оба заданы.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    bool ISpanCounter<T>.TryCopyTo(Span<T> destination, out int count)
    {
        // On any failure count stays 0 and nothing is written.
        count = 0;
        if (destination.Length < 2)
            return false;

        T first = ((ITuplePair<T, T>)this).Item1;
        // A null element aborts the copy, so a partial write never happens.
        if (first is null)
            return false;

        T second = ((ITuplePair<T, T>)this).Item2;
        if (second is null)
            return false;

        destination[0] = first;
        destination[1] = second;
        count = 2;
        return true;
    }
}
