/// <summary>
/// Defaults of the SQLite store.
/// </summary>
public static class StorageDefaults
{
    /// <summary>Cache size of a connection, in MiB.</summary>
    public const int PageSize = 2;
}
