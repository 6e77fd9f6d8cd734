/*
 * Exposes Primary records and Secondary entries, whose generic constraints make each type refer to
 * the other.
 */
using System.Collections.Generic;

public interface IRelationSet<TRecord, TEntry> : IComposable
    where TRecord : class, IRecord<TRecord, TEntry>, IIdentified2<TRecord>, IMapping<TRecord, TEntry>
    where TEntry : class, IEntry<TRecord, TEntry>
{
    IEnumerable<TRecord> Primary { get; }

    IEnumerable<TEntry> Secondary { get; }
}
