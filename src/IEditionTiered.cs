/// <summary>An item whose text may differ by edition; items without a text of their own have none.</summary>
public interface IEditionTiered
{
    string Text => null;
}
