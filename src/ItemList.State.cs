using System.Collections.Generic;
using System.Linq;

public partial class ItemList<T0>
{
    /// <summary>Whether the items are listed in the order of their ids (otherwise in the order they were added in).</summary>
    private readonly bool sorted;

    public ItemList(bool sorted)
        : base(T0.DefaultComparer)
    {
        this.sorted = sorted;
    }

    public ItemList(IEnumerable<T0> items, bool sorted)
        : this(sorted)
    {
        if (items != null)
            Items.UnionWith(items);
    }

    /// <summary>The items in list order (entities are equal, and ordered, by their ids).</summary>
    private T0[] _this2 => sorted ? Items.Order(T0.DefaultComparer).ToArray() : Items.ToArray();
}
