using System;

public interface ISpanCounter<T>
{
    bool TryCount(Span<T> buffer, out int count);
}
