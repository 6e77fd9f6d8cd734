using System;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;

/// <summary>Reads and writes settings models as JSON files.</summary>
public static class SettingsStore
{
    /// <summary>Reads <paramref name="file"/> into <paramref name="value"/>; false when it is missing or can't be read.</summary>
    public static bool TryLoad<T>(FileEntry file, out T value, Either<JsonSerializerOptions, JsonTypeInfo<T>> how)
    {
        value = default;
        string path = file?.PathText;
        if (string.IsNullOrEmpty(path) || !File.Exists(path))
            return false;
        try
        {
            using FileStream stream = File.OpenRead(path);
            value = how.IsLeft ? JsonSerializer.Deserialize<T>(stream, how.Left) : JsonSerializer.Deserialize(stream, how.Right);
            return value != null;
        }
        catch (Exception exception) when (exception is JsonException or InvalidOperationException or IOException or UnauthorizedAccessException or NotSupportedException)
        {
            value = default;
            return false;
        }
    }

    /// <summary>Writes <paramref name="model"/> to <paramref name="file"/>, creating its folder when asked, through a temporary file when asked.</summary>
    public static void Save(object model, FileEntry file, Either<JsonSerializerOptions, JsonTypeInfo> how, bool createFolder, bool replaceSafely)
    {
        string path = file.PathText;
        if (createFolder && Path.GetDirectoryName(path) is { Length: > 0 } folder)
            Directory.CreateDirectory(folder);
        string target = replaceSafely ? path + ".tmp" : path;
        using (FileStream stream = File.Create(target))
        {
            if (how.IsLeft)
                JsonSerializer.Serialize(stream, model, model.GetType(), how.Left);
            else
                JsonSerializer.Serialize(stream, model, how.Right);
        }
        if (replaceSafely)
            File.Move(target, path, true);
    }
}
