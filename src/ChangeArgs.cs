/// <summary>A change (of kind <see cref="EnumValueHolder{T0,T1}.Mode"/>) of an item in a collection; raised on the default bus.</summary>
public class ChangeArgs<T>(NavigationItemKind mode, T item, object collection)
    : EnumValueHolder<NavigationItemKind, T>(mode, item), IRaisable
{
    public object Collection { get; } = collection;

    /// <summary>The navigation history that changed.</summary>
    public NavigationList<T> Queue => (NavigationList<T>)Collection;
}
