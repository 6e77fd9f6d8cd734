/// <summary>
/// Первое расхождение двух последовательностей. Значение по умолчанию — расхождения нет.
/// </summary>
public readonly struct SequenceMismatch
{
    private readonly Dial kind;
    private readonly int index;

    /// <param name="kind">Вид расхождения (<c>default</c> — нет расхождения).</param>
    /// <param name="index">Позиция расхождения.</param>
    /// <param name="leftIndex">Позиция в первой последовательности.</param>
    /// <param name="rightIndex">Позиция во второй последовательности.</param>
    public SequenceMismatch(Dial kind, int index, int leftIndex, int rightIndex)
    {
        this.kind = kind;
        this.index = index;
    }

    /// <summary>
    /// Проверяет, что расхождения нет.
    /// </summary>
    public static bool IsNone(SequenceMismatch mismatch) => mismatch.kind == default;
}
