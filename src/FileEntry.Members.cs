/*
 * Exposes the file entry as file-provider file info: its byte length, raw path, its kind as a
 * file, and its modified time.
 */
using System;
using Microsoft.Extensions.FileProviders;

public partial class FileEntry : IEntryFinal<CatalogSource, FileSystemEntry, PhysicalDirectory, FileEntry>
{
    long IFileInfo.Length => Length.Bytes;

    string IFileInfo.PhysicalPath => FsPath.ToRawString(fullPath);

    bool IFileInfo.IsDirectory => false;

    DateTimeOffset IFileInfo.LastModified => ModifiedUtc;
}
