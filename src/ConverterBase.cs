/*
 * Base class that stores a conversion delegate for derived converters.
 */
using System;

public abstract class ConverterBase<T0, T1>(Func<T0, T1> converter)
{
    protected readonly Func<T0, T1>? Converter = converter;
}
