using System;
using System.IO;

/// <summary>
/// Which of the times of a file-system entry are kept and shown.
/// </summary>
[Flags]
public enum ModifierKind
{
    None = 0,
    Created = 1,
    Modified = 2,
    Accessed = 4,
    All = Created | Modified | Accessed,
}

/// <summary>
/// A file-system entry with its times: the kinds it supports and shows, and its last access.
/// </summary>
public interface IRenderable
{
    static virtual ModifierKind DefaultKindA => ModifierKind.All;

    static virtual ModifierKind DefaultKindB => ModifierKind.All;

    static virtual ModifierKind GetEntryFlags() => ModifierKind.All;

    static virtual ModifierKind GetDefaultFlags() => ModifierKind.All;

    DateTime? Accessed { get => null; set { } }
}

/// <summary>
/// A file-system entry with attributes: those its kind can carry and its own.
/// </summary>
public interface IAttributesSource
{
    static virtual FileAttributes DefaultAttributes => FileAttributes.Normal;

    static virtual FileAttributes GetDefaultAttributes() => FileAttributes.Normal;

    FileAttributes? AttributesValue { get => null; set { } }
}

/// <summary>
/// A file-system entry that carries metadata (times, attributes).
/// </summary>
public interface IEntryMetadata
{
}

/// <summary>
/// An entry that compares equal to another by its path or key.
/// </summary>
public interface IEntryEquality
{
}

/// <summary>
/// An entry that can tell whether it is there and ready to be used.
/// </summary>
public interface IReadinessCheck
{
}

/// <summary>
/// A directory entry (as opposed to a file).
/// </summary>
public interface IDirectory
{
}

/// <summary>
/// A directory that keeps entries: whether it is there, its name, and the directory that keeps it.
/// </summary>
public interface EntryStore
{
    bool IsPresent { get; }

    string Key3 { get; }

    EntryStore Context { get; }
}

/// <summary>
/// An entry of a file system whose source, entry, directory and file types are given.
/// </summary>
public interface IEntryConstraint<TSource, TEntry, TDirectory, TFile>
{
}

/// <summary>
/// A directory entry of such a file system: it searches its files.
/// </summary>
public interface IEntryDerived<TSource, TEntry, TDirectory, TFile>
{
    System.Collections.Generic.IEnumerable<TFile> SearchFiles(NameRef name = default, ExpandRequest<TFile> request = null);
}

/// <summary>
/// A file entry of such a file system.
/// </summary>
public interface IEntryFinal<TSource, TEntry, TDirectory, TFile>
{
}

/// <summary>
/// How far a search for entries goes: into subdirectories or not, and which entries it keeps.
/// </summary>
public sealed class ExpandRequest<T>
{
    public bool Recursive { get; init; }

    public Func<T, bool> Filter { get; init; }
}
