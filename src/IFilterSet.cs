/*
 * Exposes lists of names and tags together with a string predicate that each implementer supplies.
 */
using System;
using System.Collections.Generic;

public interface IFilterSet
{
    IList<string> Names { get; }

    IList<string> Tags { get; }

    Func<string, bool> Filter { get; }
}
