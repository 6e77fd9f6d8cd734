/// <summary>
/// How a curve is scaled into its area.
/// </summary>
public enum ScaleKind
{
    Fixed,
    Auto,
}
