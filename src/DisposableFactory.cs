using System;

public static class DisposableFactory
{
    /// <summary>
    /// Освобождаемый объект, который ничего не держит.
    /// </summary>
    public static IDisposable Empty() => R3.Disposable.Empty;
}
