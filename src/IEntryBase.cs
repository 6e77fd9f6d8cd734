/// <summary>
/// Источник элементов файловой системы (см. <see cref="EntryBase{TSource, TEntry, TDirectory, TFile}"/>).
/// </summary>
public interface IEntryBase<TSource, TEntry, TDirectory, TFile>
{
}
