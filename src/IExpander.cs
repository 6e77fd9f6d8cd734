/*
 * Adds Expand, which yields entries for a NameRef and a request, to IComposable and the relation
 * set; both type arguments must be classes bound to each other's interfaces.
 */
using System.Collections.Generic;

public interface IExpander<TRecord, TEntry> : IComposable, IRelationSet<TRecord, TEntry>
    where TRecord : class, IRecord<TRecord, TEntry>, IIdentified2<TRecord>, IMapping<TRecord, TEntry>
    where TEntry : class, IEntry<TRecord, TEntry>
{
    IEnumerable<TEntry> Expand(NameRef name, ExpandRequest<TEntry> request);
}
