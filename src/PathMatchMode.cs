/// <summary>
/// How FsPath.MatchPath compares two paths: the whole path, or the other path as its leading segments.
/// </summary>
public enum PathMatchMode
{
    Exact = 0,
    Prefix = 1,
}
