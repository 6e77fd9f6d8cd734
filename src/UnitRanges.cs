/// <summary>
/// Отрезки значений единиц измерения.
/// </summary>
public static class UnitRanges
{
    /// <summary>
    /// Проценты: [0, 100].
    /// </summary>
    public static readonly Interval<float> Percent = new(0f, 100f);
}
