/// <summary>
/// Значение, у которого есть текст по умолчанию.
/// </summary>
public interface IDefaultable2
{
    /// <summary>
    /// Текст значения по умолчанию — его строковый вид.
    /// </summary>
    string DefaultText => ToString();
}
