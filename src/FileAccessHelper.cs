/*
 * File-system helpers for copying an entry to a stamped name, overwriting a file with random bytes
 * before deleting it, and checking whether a path may be used as a file or directory. They also
 * classify symbolic links, junctions and reparse points against allowed-kind flags, and pack and
 * unpack flag words. For links, CheckFileFlags and CheckDirectoryFlags skip probing when every
 * relevant kind is allowed; otherwise GetLinkKind probes the path and EvaluateFlags decides. The
 * bit helpers treat Pattern's low five bits as an inverted Pitch mask, and FeatureFlags as
 * FileAttributes in the low 32 bits with ModifierKind above them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;

public static class FileAccessHelper {
    public static FileEntry CreateUniqueEntry(FileEntry entry, string? suffix = null, bool overwrite = true, bool asDirectory = false) {
        if (asDirectory)
            throw ExceptionHelper.CreateNotImplemented(null);
        // Without a suffix, the name comes from the current local time via
        // DateFormatter.ToFileStamp, joined with an extension. Either way the name is appended to
        // the entry's full path, and the copy creates missing parents.
        string name = StringExtensions.PrependChar(suffix ?? PathNames.JoinExtension(DateFormatter.ToFileStamp(DateTime.Now), Strings.Lookup("")), '.');
        return entry.CopyTo(FsPath.AppendString(entry.FullPath, name), FeatureFlags2.CreateParents | (overwrite ? FeatureFlags2.Overwrite : 0), default, Window2.Replace);
    }

    public static FileEntry Shred(FileEntry entry, FeatureFlags2 options = FeatureFlags2.IgnoreMissing | FeatureFlags2.Force) {
        // With IgnoreMissing set, a missing entry is returned untouched; a null entry is also
        // returned as is.
        if (entry == null || FlagHelper.HasFlag(options, FeatureFlags2.IgnoreMissing) && !entry.Exists)
            return entry;
        bool? cleared = FileSystemEntry.TryClearReadOnly(entry.FullPath.RawPath, options);
        // Only an explicit false stops the method; a null result from TryClearReadOnly lets the
        // overwrite go ahead.
        if (cleared == false)
            throw new AccessException(AccessException.ErrorCode.ReadOnly, default, "");
        FileStream? stream = null;
        try {
            stream = entry.OpenWrite(FileShare.None);
            FileSize length = entry.Length;
            long written = 0L;
            // Each pass writes one random byte in 0 to 255, stepping written up to the length read
            // before the loop. The stream is closed in finally, so the handle is released before
            // Delete runs even if a write throws.
            while (FileSize.IsBelow(written++, length))
                stream.WriteByte((byte)RandomUtilities.NextBelow(256));
        } finally {
            stream?.Close();
        }
        entry.Delete(options);
        return entry;
    }

    public static PhysicalDirectory? ToPathOrNull(string path, bool normalize = false) =>
        !StringExtensions.IsEmpty(path) ? new PhysicalDirectory(path, normalize) : null;

    public static IEnumerable<TFile> EnumerateEntries<TSystem, TEntry, TDirectory, TFile>(EntryEnumerator<TSystem, TEntry, TDirectory, TFile> enumerator, FileType type, Pattern pattern = default)
        where TSystem : class, IEntryBase<TSystem, TEntry, TDirectory, TFile>
        where TEntry : class, IEntryConstraint<TSystem, TEntry, TDirectory, TFile>
        where TDirectory : class, TEntry, IEntryDerived<TSystem, TEntry, TDirectory, TFile>, IIdentified2<TDirectory>
        where TFile : class, TEntry, IEntryFinal<TSystem, TEntry, TDirectory, TFile> =>
        enumerator.SearchFiles(new NameRef(GlobPattern.FromString(PathNames.ToExtensionPattern(type, Strings.Lookup(""))), pattern), null);

    public static FileNotFoundException CreateFileNotFound(FileEntry file, bool noThrow = false) =>
        ExceptionHelper.ThrowIf<FileNotFoundException>(new FileNotFoundException("", FileEntry.ToPathText(file)), noThrow);

    public static DirectoryNotFoundException CreateDirectoryNotFound(PhysicalDirectory directory, bool noThrow = false) =>
        ExceptionHelper.ThrowIf<DirectoryNotFoundException>(new DirectoryNotFoundException(PhysicalDirectory.ToPathString(directory)), noThrow);

    public static bool ValidateAccess(FsPath path, Level3 kind, bool allowExisting, out AccessException? error, IMultiCapable? entry = null) {
        error = null;
        // A supplied entry decides existence through its own IsPresent; the path itself is probed
        // only when there is no entry. An existing file is an error when a directory is wanted, or
        // when existing entries are not allowed.
        if (entry is IDirectoryAccess fileAccess && fileAccess.IsPresent || entry == null && path.IsExistingFile) {
            if (kind == Level3.Directory)
                error = new AccessException(AccessException.ErrorCode.NotADirectory, path, "");
            else if (!allowExisting)
                error = new AccessException(AccessException.ErrorCode.AlreadyExists, path, "");
        } else if (entry is EntryStore store && store.IsPresent || entry == null && path.IsExistingDirectory) {
            // An existing directory is an error only when a file is wanted; allowExisting plays no
            // part here.
            if (kind == Level3.File)
                error = new AccessException(AccessException.ErrorCode.NotAFile, path, "");
        }
        return error == null;
    }

    public static bool ValidateFileAccess(FileEntry? file, bool allowExisting, out AccessException? error) =>
        ValidateAccess(file?.FullPath ?? default, Level3.File, allowExisting, out error, file);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool EvaluateFlags(Pitch allowed, Bucket linkKind, Level3 target, bool defaultResult = true) {
        // A zero link kind or a zero target leaves the decision to defaultResult. Junctions pass
        // only for directories.
        if (linkKind == 0 || target == 0)
            return defaultResult;
        bool isDirectory = target == Level3.Directory;
        return linkKind switch {
            Bucket.SymbolicLink => !isDirectory && (allowed & Pitch.FileSymlink) != 0 || isDirectory && (allowed & Pitch.DirectorySymlink) != 0,
            Bucket.Junction     => isDirectory && (allowed & Pitch.Junction) != 0,
            Bucket.ReparsePoint => !isDirectory && (allowed & Pitch.FileReparsePoint) != 0 || isDirectory && (allowed & Pitch.DirectoryReparsePoint) != 0,
            _                   => defaultResult
        };
    }

    public static Bucket GetLinkKind(string path, Level3 kind, bool mustExist = true) {
        // With mustExist false the existence check is skipped, and File.GetAttributes below then
        // throws for a path that does not exist.
        if (kind == 0 || StringExtensions.IsEmpty(path) || mustExist && !(kind == Level3.Directory ? Directory.Exists(path) : File.Exists(path)))
            return default;
        bool isReparsePoint = (File.GetAttributes(path) & FileAttributes.ReparsePoint) == FileAttributes.ReparsePoint;
        // On Windows, a reparse point is classified by its tag; if the tag cannot be read, it is
        // reported as a plain ReparsePoint.
        if (PlatformInfo.IsWindows & isReparsePoint) {
            if (ReparsePoints.TryReadStatusCode(FsPath.FromString(path), out LinkInfo info, false))
                return ReparsePoints.ClassifyReparseTag(info);
            return Bucket.ReparsePoint;
        }
        if ((kind == Level3.Directory ? Directory.ResolveLinkTarget(path, false) : File.ResolveLinkTarget(path, false)) != null)
            return Bucket.SymbolicLink;
        return isReparsePoint ? Bucket.ReparsePoint : default;
    }

    public static bool CheckDirectoryFlags(Pitch allowed, string path, bool mustExist = true, Bucket? linkKind = null) {
        const Pitch all = Pitch.DirectorySymlink | Pitch.Junction | Pitch.DirectoryReparsePoint;
        // When all three directory link kinds are allowed, the result is true without touching the
        // file system. A supplied linkKind also avoids the probe.
        if ((allowed & all) != all)
            return EvaluateFlags(allowed, linkKind ?? GetLinkKind(path, Level3.Directory, mustExist), Level3.Directory, true);
        return true;
    }

    public static bool CheckFileFlags(Pitch allowed, string path, bool mustExist = true, Bucket? linkKind = null) {
        const Pitch all = Pitch.FileSymlink | Pitch.FileReparsePoint;
        if ((allowed & all) != all)
            return EvaluateFlags(allowed, linkKind ?? GetLinkKind(path, Level3.File, mustExist), Level3.File, true);
        return true;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static Pitch ExtractFlags(Pattern pattern) => (Pitch)(ushort)(~(uint)pattern & 0x1Fu);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static Pattern MergeFlags(Pitch flags, Pattern pattern = default) =>
        (Pattern)((uint)(~(int)flags & 0x1F) | ((uint)pattern & 0xFFFF0000u));

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static char GetSeparatorChar(Priority7 style, bool defaultWindows = false) =>
        IsWindowsStyle(style).GetValueOrDefault(defaultWindows) ? '\\' : '/';

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string GetSeparatorString(Priority7 style, bool defaultWindows = false) =>
        IsWindowsStyle(style).GetValueOrDefault(defaultWindows) ? "\\" : "/";

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool? IsWindowsStyle(Priority7 style) =>
        style != Priority7.Unspecified ? style == Priority7.Windows || style == Priority7.Default && FsPath.DefaultStyle == Priority7.Windows : null;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool? IsUnixStyle(Priority7 style) =>
        style != Priority7.Unspecified ? style == Priority7.Unix || style == Priority7.Default && FsPath.DefaultStyle == Priority7.Unix : null;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool GetCaseSensitivity(Pattern pattern, bool? defaultValue = null) {
        const Pattern caseSensitive = Pattern.CaseSpecified | Pattern.CaseSensitive;
        if ((pattern & Pattern.CaseSpecified) != 0)
            return (pattern & caseSensitive) == caseSensitive;
        return defaultValue ?? FsPath.DefaultCaseSensitive;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static ModifierKind GetHighAttributes(FeatureFlags flags) => (ModifierKind)(int)(((ulong)flags >> 32) & 0xFFu);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static FileAttributes GetFileAttributes(FeatureFlags flags) => (FileAttributes)(int)((ulong)flags & 0xFFFFFFFFu);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static FeatureFlags ToPacked(FileAttributes attributes) => (FeatureFlags)(ulong)(long)attributes;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static FeatureFlags ToPackedHigh(ModifierKind kind) => (FeatureFlags)(ulong)((long)kind << 32);
}
