/*
 * Joins directory and file sequences into one sequence of a shared entry type, with each kind
 * chosen by a bit of a flag value.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public static class EntryCombiner
{
    /// <summary>
    /// Элементы каталога: подкаталоги (бит 1 в <paramref name="kinds"/>), затем файлы (бит 2).
    /// </summary>
    public static IEnumerable<TEntry> Combine<TEntry, TDirectory, TFile>(Level3 kinds, Func<IEnumerable<TDirectory>> directories,
        Func<IEnumerable<TFile>> files)
        where TDirectory : TEntry
        where TFile : TEntry
    {
        IEnumerable<TEntry> result = Enumerable.Empty<TEntry>();

        // Each callback is invoked only when its bit is set, and directories always come before
        // files.
        if (((byte)kinds & 1) != 0)
            result = result.Concat(directories().Cast<TEntry>());

        if (((byte)kinds & 2) != 0)
            result = result.Concat(files().Cast<TEntry>());

        // With neither bit set, the result is empty.
        return result;
    }
}
