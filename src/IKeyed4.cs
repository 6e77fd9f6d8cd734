/// <summary>
/// Элемент файловой системы, ключ которого — его полный путь.
/// </summary>
public interface IKeyed4 : IKeyed2<FsPath, PlaceholderSpan>
{
}
