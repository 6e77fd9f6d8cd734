/// <summary>
/// Exposes a single read-only string property, Label2.
/// </summary>
public interface ILabeled
{
    string Label2 { get; }
}
