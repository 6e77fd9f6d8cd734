/*
 * Holds the wrapped data-layer model and exposes it read-only as Value.
 */
#nullable disable

public abstract partial class ModelBase2<TSelf, TModel>
{
    /// <summary> 数据层变量 </summary>
    protected readonly TModel model;

    public TModel Value => model;
}
