public partial struct ColorValue
{
    /// <summary>The default colour: <see cref="RgbColor.Default"/>, opaque.</summary>
    public static readonly ColorValue Default = new(RgbColor.Default, 1f);
}
