using System;
using System.Collections.Generic;
using System.Linq;

public static class CollectionExtensions
{
    /// <summary>
    /// Removes the specified items from the collection.
    /// </summary>
    /// <typeparam name="T0">The type of each element contained in the collection.</typeparam>
    /// <param name="collection">The collection to change, or <see langword="null"/>.</param>
    /// <param name="items">The items to be removed from the collection.</param>
    /// <param name="comparer">The comparer to determine <typeparamref name="T0"/> equality in the operation, 
    /// or <see langword="null"/>.</param>
    /// <param name="resetWhenScattered">Indicates whether a reset notification is raised when the removed items 
    /// were not contiguous.</param>
    /// <param name="strict">Passed on to the underlying removal operation.</param>
    /// <returns>The number of removed items.</returns>
    public static int RemoveItemsFrom<T0>(
        this ICollection<T0> collection, IEnumerable<T0> items, IEqualityComparer<T0>? comparer = null, 
        bool resetWhenScattered = true, bool strict = false)
    {
        if (collection is null || collection.Count == 0 || CoreUtilities.IsEmptyOrUnknown(items) == true)
        {
            return 0;
        }

        if (collection is not ObservableList<T0> list)
        {
            return CollectionExtensions2.RemoveEnumerable(collection, items, strict);
        }

        return list.RemoveItems(items, comparer, resetWhenScattered, strict);
    }

    /// <summary>
    /// Add elements to the collection.
    /// </summary>
    /// <typeparam name="T0">The type of each element contained in the collection.</typeparam>
    /// <param name="collection">The collection to be updated.</param>
    /// <param name="items">The elements to be added to the collection.</param>
    /// <param name="allowDuplicates">Indicates whether elements already contained in an 
    /// <see cref="ObservableList{T0}"/> are added again.</param>
    /// <returns>The number of added items.</returns>
    public static int AddItemsTo<T0>(this ICollection<T0> collection, IEnumerable<T0>? items, bool allowDuplicates = true)
    {
        if (collection is null || CoreUtilities.IsEmptyOrUnknown(items) == true)
        {
            return 0;
        }
    
        if (collection is ObservableList<T0> list)
        {
            return list.AddItems(items, allowDuplicates);
        }

        if (collection is IRangeList<T0> rangeList)
        {
            return rangeList.AddRange(items);
        }

        return CollectionExtensions2.AddEnumerable<T0, IEnumerable<T0>>(collection, items);
    }

    /// <summary>
    /// Update the collection with new dataset. Elements that are matched are kept, elements that are not contained 
    /// in the new dataset are removed, and new elements are added.
    /// </summary>
    /// <typeparam name="T0">The type of each collection element.</typeparam>
    /// <typeparam name="T1">The type of the key and of each element in the new dataset.</typeparam>
    /// <typeparam name="T2">The type of old collection.</typeparam>
    /// <param name="target">The collection used by old data, or <see langword="null"/>.</param>
    /// <param name="source">The new dataset.</param>
    /// <param name="keySelector">Selects the key of an element in the old collection.</param>
    /// <param name="factory">Creates a collection element from an item of the new dataset.</param>
    /// <param name="creator">Creates a new collection when <paramref name="target"/> is <see langword="null"/>.</param>
    /// <param name="onMatched">The action invoked for each old element that is matched in the new dataset.</param>
    /// <param name="onRemoved">The action invoked for each old element that is removed.</param>
    /// <param name="comparer">The comparer used for comparing the keys.</param>
    /// <returns>The collection <paramref name="target"/> mutated, or the newly created collection.</returns>
    public static T2 UpdateCollection<T0, T1, T2>(
        this T2 target, IEnumerable<T1> source, Func<T0, T1> keySelector, Func<T1, ResultCode, T0> factory, Func<IEnumerable<T0>, T2> creator, 
        Action<T0, ResultCode>? onMatched = null, Action<T0, ResultCode>? onRemoved = null, IEqualityComparer<T1>? comparer = null) where T2 : class, ICollection<T0>
    {
        if (target is null)
        {
            // There is no existing collection, so a new one is created from the new dataset.
            return creator(source.Select(item => factory(item, ResultCode.Added)));
        }

        var join = EnumerableExtensions.FullOuterJoinBy<T0, T1, T1>(target, source, keySelector, key => key, comparer);
        if (onMatched != null)
        {
            foreach (var pair in join.Pairs)
            {
                var existing = pair.Item1;
                onMatched(existing, join.Flags);
            }
        }
        if (join.FirstItems.Count > 0)
        {
            if (onRemoved != null)
            {
                foreach (var removed in join.FirstItems)
                {
                    onRemoved(removed, join.Flags);
                }
            }
            RemoveItemsFrom<T0>(target, join.FirstItems, null, false, true);
        }

        source = join.SecondItems;
        AddItemsTo<T0>(target, source.Select(item => factory(item, join.Flags)), false);
        return target;
    }
}
