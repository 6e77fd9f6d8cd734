using System;
using System.IO;
using System.Text.Json;

/// <summary>Reads the settings file at the product path and tells whether it is broken (CliApplication's start check).</summary>
public static class PathInfoReader
{
    public sealed record Result(string Path, bool Exists, bool HasErrors, string Error);

    /// <summary>Parses the file at <paramref name="path"/>; a missing file is an error unless <paramref name="allowMissing"/>.</summary>
    internal static Result Read(string path, bool allowMissing)
    {
        if (!File.Exists(path))
        {
            return new Result(path, false, !allowMissing, null);
        }
        try
        {
            using var document = JsonDocument.Parse(File.ReadAllText(path));
            return new Result(path, true, false, null);
        }
        catch (Exception ex) when (ex is JsonException or IOException or UnauthorizedAccessException)
        {
            return new Result(path, true, true, ex.Message);
        }
    }
}
