public enum MergeMode : int
{
    Replace = 0,
    Append = 1,
    Prepend = 2,
    Merge = 4,
    None = 0,
    Read = 8, // inferred: access bits tested by Mappings.IsReadAllowed, above the merge bits
    Denied = 16,
}
