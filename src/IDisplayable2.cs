/// <summary>
/// An item that shows a value of type T and a label for it.
/// </summary>
public interface IDisplayable2<T>
{
    /// <summary>The value the item shows.</summary>
    T DisplayValue => UnderlyingValue;

    /// <summary>The value the item stands for; items that hold none show the default of T.</summary>
    T UnderlyingValue => default;

    /// <summary>The text the item is shown with.</summary>
    string DisplayLabel() => DisplayValue?.ToString() ?? "";
}
