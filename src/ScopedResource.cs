/*
 * Pairs a rule path with a disposable resource in a ref struct, so it can live only on the stack.
 * The static helpers read its parts without using the instance members.
 */
using System;
using System.Text.Json.Serialization;

/// <summary>
/// 与路径关联的可释放资源。
/// </summary>
public ref struct ScopedResource<T> where T : class, IDisposable {
    private readonly T _resource;

    public ScopedResource(FsPath rules, T resource) {
        Rules = rules;
        _resource = resource;
    }

    [JsonPropertyName("")]
    public FsPath Rules { get; init; }

    /// <summary>
    /// A null resource is skipped. Otherwise the resource is disposed once for each call.
    /// </summary>
    public void Dispose2() => _resource?.Dispose();

    /// <summary>
    /// Always writes the field to the out parameter, even when it is null. Returns false when there
    /// is no resource.
    /// </summary>
    public bool TryGet(out T resource) {
        resource = _resource;
        return resource != null;
    }

    public static T GetResource(ScopedResource<T> scope) => scope._resource;

    public static FsPath GetRules(ScopedResource<T> scope) => scope.Rules;

    public static bool HasResource(ScopedResource<T> scope) => scope._resource != null;
}
