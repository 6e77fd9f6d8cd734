public partial struct ColorValue
{
    /// <summary>The default colour: <see cref="ColorScheme2.Default"/>, opaque.</summary>
    public static readonly ColorValue Default = new(ColorScheme2.Default, 1f);
}
