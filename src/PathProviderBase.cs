/*
 * Abstract base for path providers. Derived types supply the root, capabilities, context,
 * validation of names and keys, and entry and path enumeration for a path and NameRef. TryResolve
 * is the one overridable member with a default body.
 */
using System.Collections.Generic;

/// <summary>
/// 路径提供者的基类。
/// </summary>
public abstract partial class PathProviderBase : IEntrySource, IPartSet, IValidator2 {
    public abstract Ordinal2 Root { get; }

    public abstract FlagSet2 Capabilities { get; }

    public abstract Priority7 Context { get; }

    public abstract bool IsValidName(string name);

    public abstract bool IsValidKey(string key);

    public abstract IEnumerable<string> EnumerateEntries(FsPath path, NameRef name);

    public abstract IEnumerable<string> EnumeratePaths(FsPath path, NameRef name);

    /// <summary>
    /// The default forwards to TryResolveWith at Level3.Default, passing the filter and the strict
    /// flag through unchanged.
    /// </summary>
    public virtual bool TryResolve(string key, Filter2 filter, out NamedValue value, bool strict = false)
        => TryResolveWith(key, Level3.Default, filter, out value, strict);

    protected PathProviderBase() {
    }
}
