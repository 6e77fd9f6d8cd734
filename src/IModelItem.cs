/// <summary>
/// Five empty marker interfaces: three over one type, two over TSelf and TModel.
/// </summary>
public interface IModelItem<T>
{
}

public interface IModelCollection<T>
{
}

public interface IModelValue<T>
{
}

public interface IModelBinding<TSelf, TModel>
{
}

public interface IModelLink<TSelf, TModel>
{
}
