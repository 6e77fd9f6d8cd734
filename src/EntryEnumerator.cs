/*
 * Wraps a directory that may be null so file searches can be made on it; a null directory returns
 * an empty sequence instead of making the call.
 */
using System.Collections.Generic;

/// <summary>
/// The directory that FileAccessHelper.EnumerateEntries searches.
/// </summary>
public readonly struct EntryEnumerator<TSystem, TEntry, TDirectory, TFile>
    where TSystem : class, IEntryBase<TSystem, TEntry, TDirectory, TFile>
    where TEntry : class, IEntryConstraint<TSystem, TEntry, TDirectory, TFile>
    where TDirectory : class, TEntry, IEntryDerived<TSystem, TEntry, TDirectory, TFile>, IIdentified2<TDirectory>
    where TFile : class, TEntry, IEntryFinal<TSystem, TEntry, TDirectory, TFile>
{
    private readonly TDirectory directory;

    public EntryEnumerator(TDirectory directory) => this.directory = directory;

    /// <summary>
    /// A null directory, or a null search result, comes back as an empty sequence.
    /// </summary>
    public IEnumerable<TFile> SearchFiles(NameRef name, ExpandRequest<TFile> request)
        => directory?.SearchFiles(name, request) ?? [];

    /// <summary>
    /// Lets a TDirectory be passed wherever this wrapper is expected.
    /// </summary>
    public static implicit operator EntryEnumerator<TSystem, TEntry, TDirectory, TFile>(TDirectory directory) => new(directory);
}
