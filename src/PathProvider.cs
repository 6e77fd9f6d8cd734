/// <summary>
/// 路径提供者。
/// </summary>
public abstract class PathProvider : PathProviderBase, IEntrySource, IPartSet, IValidator2, IPathProvider {
    /// <summary>
    /// The class is abstract and this constructor is protected, so only derived providers can
    /// construct it.
    /// </summary>
    protected PathProvider() {
    }
}
