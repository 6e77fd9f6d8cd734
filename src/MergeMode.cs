public enum MergeMode : int
{
    Replace = 0,
    Append = 1,
    Prepend = 2,
    Merge = 4,
}
