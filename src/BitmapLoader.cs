/*
 * Loads resource images from disk and keeps them in static per-size dictionaries, so repeated
 * requests reuse bitmaps that were already decoded. Both GetBitmap overloads go through
 * GetCachedBitmap, which caches one bitmap per id and size flag and resizes with bicubic
 * interpolation when the file's size differs. GetIconBitmap loads icon files through
 * LoadIconBitmap into one of two caches chosen by a switch value. The caches are shared by all
 * callers and nothing here ever clears them.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

internal static class BitmapLoader
{
    internal const string ProfilesPicturesFolder = "Graphics/Profiles/Common Pictures";
    internal const string MoonPhotoFolder = "Graphics/Moon/ui/photo";
    internal const string ZodiacUiFolder = "Graphics/Zodiac/ui";

    internal const string BiorhythmGuideFile = "BiorhythmAwareness.pdf";
    internal const string EncyclopediaFile = "Encyclopedia.pdf";

    internal const string StartupTipsFile = "Text/Startup/tips.txt";
    internal const string StartupTipIcon = "Graphics/Startup/icons/tip.ico";

    internal static string StateSuffix(bool c) => Strings.Lookup("") + (c ? "on" : Strings.Lookup("")) + Strings.Lookup("");

    internal static Size Size16x16 => new Size(16, 16);

    internal static Size Size24x24 => new Size(24, 24);

    internal static Size Size32x32 => new Size(32, 32);

    internal static Size Size48x48 => new Size(48, 48);

    /// <summary>The icon sizes the grids keep their row icons in (one per icon size setting).</summary>
    internal static System.ReadOnlySpan<FlagSet> IconSizes => [FlagSet.Size16, FlagSet.Size24, FlagSet.Size32, FlagSet.Size48];

    /// <summary>
    /// The Icon is disposed when the method returns, and only the Bitmap made by ToBitmap is handed
    /// back.
    /// </summary>
    internal static Bitmap LoadIconBitmap(string folder, string name, FlagSet c = FlagSet.Size48)
    {
        using Icon e = new Icon(FsPath.ToRawString(PathBuilder.ResourcePath(AppSettings2.Directories, folder + "/" + name + Strings.Lookup(""))), PointConverter.UnpackSize(c));
        return e.ToBitmap();
    }

    internal static Bitmap GetBitmap(int H, FlagSet c = FlagSet.Size48)
    {
        return GetCachedBitmap(H, c);
    }

    internal static Bitmap GetBitmap(LocalMoment c, FlagSet e = FlagSet.Size48)
    {
        return GetCachedBitmap(c.Slot, e);
    }

    /// <summary>
    /// Keyed first by size flag, then by image id.
    /// </summary>
    private static readonly Dictionary<FlagSet, Dictionary<int, Bitmap>> bitmapCache = new Dictionary<FlagSet, Dictionary<int, Bitmap>>();
    private static readonly Dictionary<FlagSet, Dictionary<int, Bitmap>> iconCache = new Dictionary<FlagSet, Dictionary<int, Bitmap>>();
    /// <summary>
    /// Used in place of iconCache when the switch value is On, so each setting keeps its own icons.
    /// </summary>
    private static readonly Dictionary<FlagSet, Dictionary<int, Bitmap>> iconCacheOn = new Dictionary<FlagSet, Dictionary<int, Bitmap>>();

    /// <summary>
    /// The bitmap stored in the cache is never returned itself; callers get the result of
    /// CopyBitmap on it.
    /// </summary>
    internal static Bitmap GetCachedBitmap(int id, FlagSet flags = FlagSet.Size48)
    {
        if (bitmapCache.TryGetValue(flags, out Dictionary<int, Bitmap> D))
        { 
            // A null cached entry counts as a miss, and the file is loaded again.
            if (D.TryGetValue(id, out var Bx) && Bx != null) 
            { 
                return ImageOperations.CopyBitmap(Bx, default, null, Mode2.Full); 
            }
        }
        else
            bitmapCache[flags] = D = [];

        Bitmap B = new Bitmap(FsPath.ToRawString(PathBuilder.ResourcePath(AppSettings2.Directories, Strings.Lookup("") + id.ToString() + Strings.Lookup(""))));
        var size = PointConverter.UnpackSize(flags);
        // When the file is already at the requested size, the decoded bitmap is cached as it is,
        // with no resize.
        if (B.Size == size)
        {
            D[id] = B;
            return ImageOperations.CopyBitmap(B, default, null, Mode2.Full);
        }

        Size Sz = size;
        var F = new GraphicsSettings { InterpolationModeSetting = InterpolationMode.HighQualityBicubic };
        var resized = ImageOperations.ResizeToSize(B, Sz, F, default, Mode2.Partial);
        // Only the resized image is cached, so the full-size original is disposed here.
        B.Dispose();
        D[id] = (Bitmap)resized;
        return ImageOperations.CopyBitmap((Bitmap)resized, default, null, Mode2.Full);
    }

    internal static Bitmap GetIconBitmap(IconItem c, FlagSet e = FlagSet.Size48, Switch? o = null)
    {
        // A null argument falls back to the application setting.
        Switch gender = o ?? AppSettings2.AppSettings.aiec;
        var D = gender == Switch.On ? iconCacheOn : iconCache;

        // On a hit the cached instance itself is returned, so every caller shares the same Bitmap.
        if (D.TryGetValue(e, out var Di) && Di.TryGetValue(c.aixk, out var Bx))
        { return Bx; }

        Bx = LoadIconBitmap(Strings.Lookup("") + ((int)gender).ToString(), c.aixk.ToString(), e);
        // Di is null only when no dictionary exists yet for this size. Otherwise the existing one
        // is assigned back to the same key.
        if (Di == null) { Di = new Dictionary<int, Bitmap>(); }
        D[e] = Di;

        return Di[c.aixk] = Bx;
    }
}
