using System.Numerics;

public static partial class CoreUtilities
{
    /// <summary>
    /// The value of the range fromMin..fromMax carried over linearly to the range toMin..toMax, kept within it.
    /// </summary>
    public static T Rescale<T>(T value, T toMin, T toMax, T fromMin, T fromMax) where T : INumber<T>
        => MathUtil.Clamp(toMin + (value - fromMin) * (toMax - toMin) / (fromMax - fromMin), T.Min(toMin, toMax), T.Max(toMin, toMax));
}
