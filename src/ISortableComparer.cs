/*
 * Extends IComparer with a method that turns a sequence into a LINQ ordered sequence, so callers
 * can chain ThenBy.
 */
using System.Collections.Generic;
using System.Linq;

public interface ISortableComparer<T> : IComparer<T>
{
    IOrderedEnumerable<T> CreateOrdering(IEnumerable<T> source);
}
