/*
 * An enumerator that yields nothing, shared through a single instance since it holds no state.
 */
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Перечислитель без элементов.
/// </summary>
public sealed class EmptyEnumerator<T> : IEnumerator<T>
{
    public static readonly EmptyEnumerator<T> Instance = new();

    private EmptyEnumerator()
    {
    }

    /// <summary>
    /// Returns default, because MoveNext never succeeds.
    /// </summary>
    public T Current => default;

    object IEnumerator.Current => Current;

    public bool MoveNext() => false;

    public void Reset()
    {
    }

    public void Dispose()
    {
    }
}
