/// <summary>
/// Beyond IArity, implementing types must supply a static default RenderOption and a static int
/// Limit.
/// </summary>
public interface IPresetSource : IArity
{
    static abstract RenderOption Default { get; }

    static abstract int Limit { get; }
}
