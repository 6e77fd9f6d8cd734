using System.Numerics;
using System.Runtime.CompilerServices;

/// <summary>
/// Component helpers for color vectors.
/// </summary>
public static class Vector3Extensions
{
    /// <summary>
    /// One third in every component.
    /// </summary>
    public static readonly System.Numerics.Vector3 OneThird = new System.Numerics.Vector3(0.33333334f, 0.33333334f, 0.33333334f);

    /// <summary>
    /// Calculate minimum of three float values using Min function.
    /// </summary>
    /// <param name="vector">The color vector.</param>
    /// <returns>The minimum component value.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static float MinComponent(Vector3 vector)
    {
        return float.Min(vector.X, float.Min(vector.Y, vector.Z));
    }

    /// <summary>
    /// Calculate the median of the three components.
    /// </summary>
    /// <param name="vector">The color vector.</param>
    /// <returns>The median component value.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static float MedianComponent(Vector3 vector)
    {
        // This is the median of three: max(min(x,y), min(max(x,y), z)). For (3,1,2) it gives
        // max(1, min(3,2)) = 2.
        return float.Max(float.Min(vector.X, vector.Y), float.Min(float.Max(vector.X, vector.Y), vector.Z));
    }

    /// <summary>
    /// Calculate the maximum of the three components.
    /// </summary>
    /// <param name="vector">The color vector.</param>
    /// <returns>The maximum component value.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static float MaxComponent(Vector3 vector)
    {
        return MathUtil.MaxOfThree<float>(vector.X, vector.Y, vector.Z);
    }
    
    /// <summary>
    /// Average of the three components.
    /// </summary>
    /// <param name="vector">The color vector.</param>
    /// <returns>The average component value.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static float MeanComponent(Vector3 vector)
    {
        // The sum is multiplied by a constant one third rather than divided by 3.
        return (vector.X + vector.Y + vector.Z) * (1f / 3f);
    }

    /// <summary>
    /// Finds the smallest and the largest component.
    /// </summary>
    /// <param name="vector">Input value</param>
    /// <param name="min">Smallest component</param>
    /// <param name="max">Largest component</param>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static void MinMaxComponents(Vector3 vector, out float min, out float max)
    {
        // Strict comparisons mean ties go to the else branches; the result is the same because the
        // tied values are equal.
        if (vector.X > vector.Y)
        {
            if (vector.X > vector.Z)
            {
                max = vector.X;
                min = (vector.Y < vector.Z) ? vector.Y : vector.Z;
            }
            else
            {
                max = vector.Z;
                min = (vector.Y < vector.X) ? vector.Y : vector.X;
            }
        }
        else
        // if vector.Y >= vector.X
        {
            if (vector.Y > vector.Z)
            {
                max = vector.Y;
                min = (vector.X < vector.Z) ? vector.X : vector.Z;
            }
            else
            // if vector.Z >= vector.Y
            {
                max = vector.Z;
                min = (vector.Y < vector.X) ? vector.Y : vector.X;
            }
        }
    }
    
    /// <summary>
    /// Clamp the given color to the range [(0, 0, 0).. (1, 1, 1)].
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static Vector3 Saturate(Vector3 vector)
    {
        // The clamp is per component: (1.5, -0.2, 0.4) becomes (1, 0, 0.4).
        return Vector3.Clamp(vector, Vector3.Zero, Vector3.One);
    }

    /// <summary>
    /// Blends two colors component-wise; the weight applies to the first color, its complement to the second.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static Vector3 Lerp(Vector3 first, Vector3 second, Vector3 weight)
    {
        // A weight of One returns first and a weight of Zero returns second. Each channel is
        // blended on its own.
        return first * weight + second * (Vector3.One - weight);
    }
}
