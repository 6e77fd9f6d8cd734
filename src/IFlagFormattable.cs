using System;

/// <summary>
/// Item formatted by its own text: as an <see cref="IFormattable"/> it gives what ToString() gives.
/// </summary>
public interface IFlagFormattable : IFormattable
{
    string IFormattable.ToString(string format, IFormatProvider formatProvider) => ToString();
}
