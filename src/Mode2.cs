public enum Mode2 : byte
{
    Mode0 = 0,
    Mode1 = 1,
    Mode22 = 2,
    Mode3 = 4,
    Mode4 = 8,
    Mode5 = 12,
    Mode6 = 14,
    Mode7 = 15,
    // The names the image copy callers use (ScopedBitmap, ImageOptions, ImageOperations).
    Default = Mode0,
    ConvertFormat = Mode1,
    CopyPixels = Mode22,
    KeepFormat = Mode3,
    KeepResolution = Mode4,
    Partial = Mode5,
    Zoom = Mode5,
    HighQuality = Mode5,
    Thumbnail = Mode5,
    Full = Mode6,
    All = Mode7,
}
