/*
 * Combines many sequence and tuple interfaces over comparable, equatable elements and adds a
 * separately typed length.
 */
using System;
using System.Runtime.CompilerServices;

public interface ITupleSequence<T, TLength> : IReadable<T>, IBoundedRange<T>, IDoubleTuple<T>, ITuplePair<T, T>, ITuple, IKeyed3<T, T>, IElementList<T>, IArity, ISpanCounter<T>, ISearchable<T>, IRange<T>, IMovable<T>, IComposable
    where T : IComparable<T>, IEquatable<T>
{
    /// <summary>
    /// Redeclared with new so the length is typed as TLength and hides any Length inherited from
    /// base interfaces.
    /// </summary>
    new TLength Length { get; }
}
