public abstract partial class DataTemplateBase
{
    /// <summary>The control a recyclable template built once and hands out again.</summary>
    protected Control recyclableControl;

    /// <summary>Whether the template builds its control once and updates it for each item.</summary>
    public bool IsRecyclable { get; set; }

    public abstract bool Match(object data);

    protected abstract Control BuildCore(object param);
}

public abstract partial class TypedDataTemplate<T0>
{
    public abstract Control Build(T0 param);
}
