#nullable disable
using System.Collections.Generic;

#pragma warning disable IDE0060
#pragma warning disable CA1822
#pragma warning disable IDE1006

/// <typeparam name="TSelf"> 即 当前类型 </typeparam>
/// <typeparam name="TModel"> 即 当前类型的数据层类型 </typeparam>
/// <param name="model"> 数据层变量 </param>
/// <param name="ⲍ"> 引用变量 </param>
public abstract partial class ModelBase2<TSelf, TModel> : LinkedNode<TSelf>, IModelBinding<TSelf, TModel>, IModelLink<TSelf, TModel>,
    ILinkNodeOps<TSelf>, IEntryEquality, IModelValue<TModel>, IEquatableValue<TModel>, ILinkedNode<TSelf>, IChainNode<TSelf>,
    IEnumerable<TSelf>, System.Collections.IEnumerable, IModelItem<TSelf>, IValueHolder2<TSelf>, IDetachable<TSelf>,
    IModelCollection<TSelf>, IHasThird<TSelf>, IChainable<TSelf>, IEnumeratorSource<TSelf>
    where TSelf : ModelBase2<TSelf, TModel>
{
    protected ModelBase2(TModel model, ref TSelf ⲍ) : base(ref ⲍ)
    {
        this.model = model;
    }
}
