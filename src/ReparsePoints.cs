/*
 * Creates and inspects Windows directory junctions through reparse-point control codes. Each
 * operation opens the path itself with OpenReparsePoint and disposes the wrapping ScopedResource
 * in finally. It then sends a get or set request through DeviceIoControl in TryReadReparseData or
 * TrySetReparseData. WriteLinkData builds the mount-point buffer, while ReadLinkTarget and
 * TryReadStatusCode decode the reply through PointerLayout. Failures return false or null, or
 * throw via ThrowLastError when throwIfFails is set.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

public static class ReparsePoints {
    private const uint FsctlSetReparsePoint = 0x900A4;
    private const uint FsctlGetReparsePoint = 0x900A8;

    /// <summary>
    /// Creates the directory `path` (unless it already exists) and turns it into a junction pointing to `target`.
    /// </summary>
    public static bool TryCreateDirectory(FsPath path, string target, bool allowExisting, bool checkTarget = true, bool throwIfFails = false)
    {
        // When checkTarget is set, the target must be a non-empty existing directory; otherwise it
        // is not checked at all.
        if (checkTarget) {
            if (StringExtensions.IsEmpty(target) || !System.IO.Directory.Exists(target)) {
                if (throwIfFails) {
                    throw new System.IO.DirectoryNotFoundException(target);
                } else {
                    return false;
                }
            }
        }

        // An existing directory is reused only with allowExisting. A missing one is created, and
        // path is replaced by the created directory's path.
        if (path.IsExistingDirectory) {
            if (!allowExisting) {
                if (throwIfFails) {
                    throw new AccessException(AccessException.ErrorCode.AlreadyExists, default(FsPath), "");
                } else {
                    return false;
                }
            }
        } else {
            try {
                path = FsPath.FromDirectory(System.IO.Directory.CreateDirectory(FsPath.ToRawString(path)));
            } catch (Exception) when (!throwIfFails) {
                return false;
            }
        }

        return TryCreateLink(path, target, true, throwIfFails);
    }

    /// <summary>
    /// Tries to read the reparse tag of the specified `path`.
    /// </summary>
    public static bool TryReadStatusCode(FsPath path, out LinkInfo tag, bool throwIfFails = false)
    {
        tag = LinkInfo.None;
        using RentedArray<byte> rentedArray = ArrayHelpers.RentArray<byte>(16384, out byte[] rented, null, false);

        ScopedResource<SafeFileHandle> file = OpenReparsePoint(path, NativeFileAccess.GenericRead, throwIfFails);
        try {
            Span<byte> rentedSpan = rented;
            // A path that could not be opened gives a ScopedResource without a handle, which
            // TryReadReparseData turns into false.
            if (!TryReadReparseData(file, ref rentedSpan, out PointerLayout layout, out _, throwIfFails)) {
                return false;
            }

            tag = layout.Tag;
            return true;
        } finally {
            file.Dispose2();
        }
    }

    /// <summary>
    /// Gets the target of the junction at the specified `path`.
    /// </summary>
    public static string? ReadLinkTarget(FsPath path, bool throwIfFails = false)
    {
        using RentedArray<byte> rentedArray = ArrayHelpers.RentArray<byte>(16384, out byte[] rented, null, false);

        ScopedResource<SafeFileHandle> file = OpenReparsePoint(path, NativeFileAccess.GenericRead, throwIfFails);
        try {
            Span<byte> rentedSpan = rented;
            if (!TryReadReparseData(file, ref rentedSpan, out PointerLayout layout, out ReadOnlySpan<byte> buffer, throwIfFails)) {
                return null;
            }

            // Symbolic links and other tags also yield null; only mount points are decoded.
            if (layout.Tag != LinkInfo.MountPoint) {
                return null;
            }

            // SubstituteNameOffset and SubstituteNameLength are byte counts into the data after
            // the header, and those bytes are read as UTF-16 chars.
            ReadOnlySpan<char> span = ByteConverter.Cast<char>(buffer.Slice(layout.MountPoint.SubstituteNameOffset, layout.MountPoint.SubstituteNameLength));
            // Strips the prefix from Strings.Lookup that WriteLinkData prepends, so only the path
            // part is returned.
            if (span.StartsWith(Strings.Lookup("").AsSpan())) {
                span = span.Slice(Strings.Lookup("").Length);
            }
            return new string(span);
        } finally {
            file.Dispose2();
        }
    }

    /// <summary>
    /// Makes the existing directory `path` a junction pointing to `target`.
    /// </summary>
    public static bool TryCreateLink(FsPath path, string target, bool fullyResolvePath = true, bool throwIfFails = false)
    {
        ScopedResource<SafeFileHandle> handle = OpenReparsePoint(path, NativeFileAccess.GenericWrite, throwIfFails);
        try {
            return WriteLinkData(handle, target, fullyResolvePath, throwIfFails);
        } finally {
            handle.Dispose2();
        }
    }

    /// <summary>
    /// Writes the mount point reparse data pointing to `target` to the handle.
    /// </summary>
    public static bool WriteLinkData(ScopedResource<SafeFileHandle> handle, string target, bool fullyResolvePath = true, bool throwIfFails = false)
    {
        // Prepends the same prefix that ReadLinkTarget strips, after optionally resolving the
        // target to a full path.
        target = string.Concat(Strings.Lookup(""), fullyResolvePath ? Path.GetFullPath(target) : target);

        // Reserves the 16-byte header, two bytes per char, four more bytes and 100 spare, capped
        // at 16384; a 10-char target reserves 140 bytes.
        Span<byte> rentedSpan = stackalloc byte[Math.Min(target.Length * 2 + 16 + 4 + 100, 16384)];
        string FileName = target;                                             // name
        Span<byte> DataSpan = rentedSpan.Slice(16);                           // data

        TextEncoding encoding = TextEncoding.FromEncoding(TextEncoding.Unicode);
        int nameLength = TextEncodingHelper.GetBytesInto(FileName, DataSpan, ref encoding);

        // Example: a 10-char prefixed target gives nameLength 20 and dataLength 24, so
        // PrintNameOffset is 22, DataLength is 32, and 40 bytes are sent; the empty print name
        // sits after the substitute name.
        int dataLength = nameLength + 4;
        ref PointerLayout information = ref ByteConverter.AsRef<PointerLayout>(rentedSpan);
        information.Tag = LinkInfo.MountPoint;
        information.MountPoint.SubstituteNameOffset = 0;
        information.MountPoint.PrintNameLength = 0;
        information.MountPoint.SubstituteNameLength = (ushort)nameLength;
        information.MountPoint.PrintNameOffset = (ushort)(nameLength + 2);
        // DataLength is 8 less than the bytes sent, leaving out the leading header part that holds
        // the tag and this length.
        information.DataLength = (ushort)(dataLength + 8);

        // set the reparse data
        Span<byte> src = rentedSpan.Slice(0, dataLength + 16);
        return TrySetReparseData(handle, ref src, throwIfFails);
    }

    /// <summary>
    /// Tries to read the reparse data of a file handle.
    /// </summary>
    public static bool TryReadReparseData(ScopedResource<SafeFileHandle> handle, ref Span<byte> buffer,
        out PointerLayout outValue, out ReadOnlySpan<byte> dataBuffer, bool throwIfFails = false)
    {
        outValue = default;
        dataBuffer = default;

        if (!handle.TryGet(out SafeFileHandle file)) {
            return false;
        }

        // A get request has no input; the reply lands in buffer, and writtenLen is not used.
        bool result = FileNative.DeviceIoControl(
            file, FsctlGetReparsePoint, IntPtr.Zero, 0u, StringJoiner.GetPointer<byte>(buffer), 16384u, out uint writtenLen, IntPtr.Zero);

        if (result) {
            // A reply too short for a PointerLayout returns false without throwing, even with
            // throwIfFails.
            if (ByteConverter.TryRead<PointerLayout>(buffer, out outValue)) {
                // dataBuffer starts after the header size that the layout reports in PointerSize,
                // and the name offsets are relative to it.
                dataBuffer = StringJoiner.AsReadOnlySpan<byte>(buffer.Slice(outValue.PointerSize));
                return true;
            } else {
                return false;
            }
        } else {
            if (throwIfFails) {
                ThrowLastError(handle.Rules, null);
            }

            return false;
        }
    }

    /// <summary>
    /// Tries to set the reparse data of a file handle.
    /// </summary>
    public static bool TrySetReparseData(ScopedResource<SafeFileHandle> handle, ref Span<byte> buffer, bool throwIfFails = false)
    {
        if (!handle.TryGet(out SafeFileHandle file)) {
            return false;
        }

        // The whole span length is sent, so callers must slice the buffer to exactly the reparse
        // data.
        if (FileNative.DeviceIoControl(file, FsctlSetReparsePoint, StringJoiner.GetPointer<byte>(buffer), (uint)buffer.Length, IntPtr.Zero, 0u, out uint writtenLen, IntPtr.Zero)) {
            return true;
        }

        if (throwIfFails) {
            ThrowLastError(handle.Rules, null);
        }

        return false;
    }

    /// <summary>
    /// Opens the specified `path` itself (not the target of a reparse point).
    /// </summary>
    public static ScopedResource<SafeFileHandle> OpenReparsePoint(FsPath path, NativeFileAccess access, bool throwIfFails = false)
    {
        // BackupSemantics lets a directory be opened, and OpenReparsePoint opens the link itself
        // rather than its target; read, write and delete sharing keeps other openers unblocked.
        SafeFileHandle? handle = FileNative.CreateFile(FsPath.ToRawString(path), access, FileShare.ReadWrite | FileShare.Delete, IntPtr.Zero,
            FileMode.Open, NativeFileFlags.BackupSemantics | NativeFileFlags.OpenReparsePoint, IntPtr.Zero);
        // A null or invalid handle is disposed and replaced by null, and without throwIfFails the
        // ScopedResource is still returned, holding no handle.
        if (handle is null || handle.IsInvalid) { // in case if handle is a SafeHandleMinusOneIsInvalid
            handle?.Dispose();
            handle = null;

            if (throwIfFails) {
                ThrowLastError(path, null);
            }
        }

        return new ScopedResource<SafeFileHandle>(path, handle);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static ReparseError ToReparseError(int errorCode)
    {
        // Codes 4390 through 4395 keep their value as a ReparseError; any other code maps to None.
        if (errorCode < 4390 || errorCode > 4395) {
            return ReparseError.None;
        }

        return (ReparseError)errorCode;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static Bucket ClassifyReparseTag(LinkInfo tag)
    {
        // Both symbolic-link tags collapse into one bucket, and unknown tags become Other.
        switch (tag) {
            case LinkInfo.None:
                return Bucket.None;
            case LinkInfo.SymbolicLink:
            case LinkInfo.LxSymbolicLink:
                return Bucket.SymbolicLink;
            case LinkInfo.MountPoint:
                return Bucket.Junction;
            default:
                return Bucket.Other;
        }
    }

    private static void ThrowLastError(FsPath path = default, int? errorCode = default)
    {
        // An explicit errorCode takes precedence over the thread's last Win32 error.
        int lastError = errorCode ?? Marshal.GetLastWin32Error();

        Exception exception;
        // Codes outside the reparse range become an IOException whose message is the path; reparse
        // codes become an AccessException that records the raw code.
        if (ToReparseError(lastError) == ReparseError.None) {
            exception = new IOException(FsPath.ToRawString(path), Marshal.GetExceptionForHR(Marshal.GetHRForLastWin32Error()));
        } else {
            AccessException accessException = new AccessException(AccessException.ErrorCode.ReparsePointFailed, path, "");
            accessException.Win32ErrorCode = lastError;
            exception = accessException;
        }

        throw exception;
    }
}
