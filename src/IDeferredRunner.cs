/*
 * Declares running an action, where the symbol defaults to null and the token to
 * CancellationToken.None.
 */
using System;
using System.Threading;

public interface IDeferredRunner
{
    void Invoke(Action action, DigitSymbol? symbol = default, CancellationToken cancellationToken = default);
}
