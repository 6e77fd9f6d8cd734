using Avalonia.Input;
using System;
using System.IO;

public static class CursorCache
{
    static CursorCache()
        => cursors = new((type) => new Avalonia.Input.Cursor(type), null, false);

    /// <summary>
    /// <see cref="Avalonia.Input.Cursor"/>，获取的实例中储存了一部分<see cref="StandardCursorType"/>枚举值。
    /// </summary>
    private static readonly StandardDictionary<StandardCursorType, Avalonia.Input.Cursor> cursors;

    /// <summary>
    /// 打开应用程序资产流。
    /// </summary>
    /// <remarks>
    /// <paramref name="path"/> : 仅指定 <c>res/jpg.jpg</c>，而不使用相对资产位置根目录下的完整 URI，那么 URL 会指向相对位置。
    /// </remarks>
    public static Stream OpenAsset<TObject>(TObject referenced, string path, string assetsLocation = "res/ava")
    {
        if (!path.StartsWith("avares://", StringComparison.Ordinal))
        {
            path = string.Concat("avares://", typeof(TObject).Assembly.GetName().Name, "/", StringExtensions.IsEmpty(assetsLocation) ? path : $"{assetsLocation}/{path}");
        }
        return Avalonia.Platform.AssetLoader.Open(new(path));
    }

    /// <remarks>
    /// <paramref name="path"/> : 仅指定 <c>res/jpg.jpg</c>，而不使用相对资产位置根目录下的完整 URI（文件名和扩展名），那么 URL 会指向相对位置。
    /// </remarks>
    /// <inheritdoc cref="OpenAsset{TObject}(TObject, string, string)"/>
    public static Avalonia.Media.Imaging.Bitmap LoadBitmap<TObject>(TObject referenced, string path, string assetsLocation = "res/ava")
        => new(OpenAsset(referenced, path, assetsLocation));

    /// <summary>
    /// 获取目标<see cref="StandardCursorType"/>的<see cref="Avalonia.Input.Cursor"/>值。
    /// </summary>
    /// <param name="type">目标</param>
    /// <returns>值</returns>
    public static Avalonia.Input.Cursor GetCursor(StandardCursorType type)
        => cursors[type];
}
