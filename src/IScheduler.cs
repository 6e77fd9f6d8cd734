/*
 * Declares scheduling of an action with an optional DigitSymbol, which defaults to null.
 */
using System;

public interface IScheduler
{
    void Schedule(Action action, DigitSymbol? symbol = default);
}
