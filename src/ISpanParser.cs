/*
 * A self-referencing contract for a static TryParse that builds TSelf from a read-only span of
 * TElement.
 */
using System;

public interface ISpanParser<TSelf, TElement> where TSelf : ISpanParser<TSelf, TElement>
{
    static abstract bool TryParse(ReadOnlySpan<TElement> span, out TSelf result);
}
