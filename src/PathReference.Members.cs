/*
 * The full path serves as the reference's key, equality, hash and text.
 */
using System;

public partial class PathReference
{
    public FsPath FullPath => fullPath;

    public FsPath Key => fullPath;

    public string Key3 => Name;

    public bool Equals(FsPath other) => FsPath.AreEqual(fullPath, other);

    /// <summary>
    /// A null string never matches, and any other string is parsed to a path first.
    /// </summary>
    public bool Equals(string other) => other != null && FsPath.AreEqual(fullPath, FsPath.FromString(other));

    public override int GetHashCode() => fullPath.GetHashCode();

    public override string ToString() => fullPath.RawPath;
}
