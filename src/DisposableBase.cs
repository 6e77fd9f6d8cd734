using System;
using System.Threading;

/// <summary>
/// Основа объекта, который держит ресурс <typeparamref name="T"/> и освобождает его один раз.
/// Если ресурс передан во владение (<c>owned</c>) и сам освобождаемый, он освобождается вслед за <see cref="DisposeCore"/>.
/// </summary>
public abstract class DisposableBase<T> : IDisposable
{
    private T resource;
    private readonly bool owned;
    private int disposed;

    protected DisposableBase(T resource, bool owned)
    {
        this.resource = resource;
        this.owned = owned;
    }

    /// <summary>
    /// Ресурс; после освобождения — значение по умолчанию.
    /// </summary>
    protected T Resource => resource;

    /// <inheritdoc cref="Resource"/>
    protected T Value => resource;

    protected abstract void DisposeCore(bool disposing);

    public void Dispose()
    {
        if (Interlocked.Exchange(ref disposed, 1) != 0)
            return;

        DisposeCore(true);

        if (owned && resource is IDisposable disposable)
            disposable.Dispose();

        resource = default;
        GC.SuppressFinalize(this);
    }
}
