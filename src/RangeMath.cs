/// <summary>
/// Переводы значений между отрезками.
/// </summary>
public static class RangeMath
{
    /// <summary>
    /// Единичный отрезок [0, 1].
    /// </summary>
    public static readonly Interval<float> UnitInterval = new(0f, 1f);

    /// <summary>
    /// Переводит долю отрезка (0 — начало, 1 — конец) в значение на отрезке <paramref name="range"/>.
    /// </summary>
    public static float Rescale(float fraction, Interval<float> range) => range.Min + fraction * (range.Max - range.Min);
}
