public abstract partial class PathProviderBase {
    /// <summary>
    /// Resolves a key to its named value: an empty key resolves to nothing; in strict mode the key must also be valid for this provider.
    /// </summary>
    protected bool TryResolveWith(string key, Level3 level, Filter2 filter, out NamedValue value, bool strict = false) {
        if (string.IsNullOrEmpty(key) || strict && !IsValidKey(key)) {
            value = default;
            return false;
        }
        value = new NamedValue(key);
        return true;
    }
}
