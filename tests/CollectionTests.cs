using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Xunit;

public class CollectionTests
{
    private static ObservableList<string> Update(ObservableList<string> list, string[] keys, List<ResultCode> matched, List<string> removed)
        => CollectionExtensions.UpdateCollection<string, string, ObservableList<string>>(
            list, keys, item => item[..1], (key, code) => key + "2", items => new ObservableList<string>(items, null, null),
            (item, code) => matched.Add(code), (item, code) => removed.Add(item), null);

    // The date chart keeps one series per key this way: matched items stay, gone keys drop out, new keys get new items,
    // and a matched item is updated in place only when the key set stayed the same (ResultCode.Update).
    [Fact]
    public void UpdateCollectionKeepsMatchedDropsGoneAndCreatesNew()
    {
        var matched = new List<ResultCode>();
        var removed = new List<string>();
        var list = Update(null, ["a", "b"], matched, removed);
        Assert.Equal(["a2", "b2"], list.Order());

        list.Remove("b2");
        list.Add("b1");
        var same = Update(list, ["b", "c"], matched, removed);
        Assert.Same(list, same);
        Assert.Equal(["b1", "c2"], list.Order());
        Assert.Equal(["a2"], removed);
        Assert.NotEqual(ResultCode.Update, Assert.Single(matched));

        matched.Clear();
        Update(list, ["c", "b"], matched, removed);
        Assert.Equal(["b1", "c2"], list.Order());
        Assert.Equal([ResultCode.Update, ResultCode.Update], matched);

        // Gone keys that are not side by side are announced without a start index.
        var four = Update(null, ["a", "b", "c", "d"], matched, removed);
        var changes = new List<NotifyCollectionChangedEventArgs>();
        four.CollectionChanged += (sender, e) => changes.Add(e);
        Update(four, ["b"], matched, removed);
        Assert.Equal(-1, Assert.Single(changes).OldStartingIndex);
        Assert.Equal(0, four.RemoveItemsFrom(["x2"]));
    }

    [Fact]
    public void ValidatedValueRefusesAValueThatFailsItsCheck()
    {
        var value = new ValidatedValue<int>(1, v => new Wrapper<string>(v >= 0, v >= 0 ? null : "negative"));
        value.OnNext(5);
        Assert.Equal(5, BehaviorSubject<int>.ValueOf(value));
        Assert.False(value.HasErrors);

        value.OnNext(-3);
        Assert.Equal(5, BehaviorSubject<int>.ValueOf(value));
        Assert.True(value.HasErrors);
    }

    // A queue removes an item only from its head; asked for another it keeps all and says so.
    [Fact]
    public void QueueRemovesOnlyItsHead()
    {
        ICollection<int> queue = new UniqueQueue<int>();
        queue.Add(1);
        queue.Add(2);
        Assert.False(queue.Remove(2));
        Assert.Equal([1, 2], queue);
        Assert.True(queue.Remove(1));
        Assert.Equal([2], queue);
    }

    // The empty pair and triple, and those whose values are missing, compare and hash like any other.
    [Fact]
    public void PairsAndTriplesWithoutValuesCompareAndHash()
    {
        Assert.True(Pair<string>.GetEmpty().Equals(new Pair<string>(null, null)));
        Assert.False(new Pair<string>(null, "a").Equals(new Pair<string>(null, "b")));
        Assert.Equal(Pair<string>.GetEmpty().GetHashCode(), new Pair<string>(null, null).GetHashCode());
        Assert.True(Triple<string>.GetEmpty() == new Triple<string>(null, null, null));
        Assert.False(new Triple<string>("a", null, null).Equals(new Triple<string>("b", null, null)));
        Assert.Equal(Triple<string>.GetEmpty().GetHashCode(), new Triple<string>(null, null, null).GetHashCode());
    }

    // Toggling a selection: the items in both sets go, those in the other set alone come in.
    [Fact]
    public void SymmetricExceptWithKeepsTheItemsOfOneSetOnly()
    {
        var set = new TrackedHashSet<int>(EqualityComparer<int>.Default);
        set.UnionWith([1, 2]);
        set.SymmetricExceptWith([2, 3]);
        Assert.Equal([1, 3], set.Order());
    }

    // Removing an item before the cursor keeps the cursor on its item, as inserting one does.
    [Fact]
    public void NavigationKeepsItsItemWhenAnEarlierOneIsRemoved()
    {
        var history = new NavigationList<string>(0) { "a", "b", "c" };
        history.MoveTo(1);
        history.Remove("a");
        Assert.Equal("b", history.Current);
    }

    // Except keeps the items of the first sequence whose key is not in the second, each once; with nothing to
    // exclude it keeps them all.
    [Fact]
    public void ExceptByKeepsTheItemsWhoseKeyIsNotInTheOther()
    {
        Assert.Equal([1, 2, 3], EnumerableExtensions.ExceptBy(new[] { 1, 2, 3 }, new int[0], x => x));
        Assert.Equal([1, 3], EnumerableExtensions.ExceptBy(new[] { 1, 2, 3, 1 }, new[] { 12 }, x => x % 10));
    }

    // Built from unsorted items with a comparer and an order, the collection holds them in that order and finds them.
    [Fact]
    public void SortedCollectionSortsTheItemsItIsBuiltFrom()
    {
        var sorted = new SortedCollection<int>(new[] { 3, 1, 4, 2 }, Comparer<int>.Default, KeyGlyph.Backward);
        Assert.Equal([4, 3, 2, 1], sorted);
        Assert.Equal(3, sorted.IndexOf(1));
    }
}
