/// <summary>
/// The compressed format CompressionHelper reads and writes.
/// </summary>
public enum LevelKind
{
    Deflate = 0,
    GZip = 1,
    ZLib = 2,
    Brotli = 3,
}
