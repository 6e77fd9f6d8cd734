/*
 * Declares copying into a caller's span, reporting success and an element count through count.
 */
using System;

public interface ISpanCounter<T>
{
    bool TryCopyTo(Span<T> buffer, out int count);
}
