using System;
using System.Numerics;

public static partial class MathUtil
{
    /// <summary>
    /// Converts a number to another numeric type; into an integer type the value is rounded by <paramref name="round"/>
    /// (<see cref="Orbit.Nearest"/>: to even, <see cref="Orbit.AwayFromZero"/>: halves away from zero, <see cref="Orbit.All"/>: kept whole, truncated).
    /// Values outside the target's range are saturated.
    /// </summary>
    public static TTo ConvertTo<TFrom, TTo>(TFrom value, Orbit round = Orbit.AwayFromZero)
        where TFrom : INumber<TFrom>
        where TTo : INumber<TTo>
    {
        if (round == Orbit.All || TTo.CreateTruncating(0.5d) != TTo.Zero)
            return TTo.CreateSaturating(value);

        double number = double.CreateSaturating(value);
        return TTo.CreateSaturating(Math.Round(number, round == Orbit.Nearest ? MidpointRounding.ToEven : MidpointRounding.AwayFromZero));
    }
}
