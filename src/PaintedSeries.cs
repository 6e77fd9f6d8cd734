/*
 * Adds a persisted color to a named series and derives SkiaSharp paints from it for LiveCharts.
 * Each paint lives in its own ExpiringCache, which is created on the first read of its property
 * and filled by a Create method that reads Color. Setting a new Color resets the caches named in
 * InvalidatePaints so later reads rebuild them. While PersistEnabled is set, it also writes the
 * packed ARGB value.
 */
using QuaraRa;
using System.Text.Json.Serialization;

using LiveChartsCore;
using LiveChartsCore.Painting;
using LiveChartsCore.SkiaSharpView;
using LiveChartsCore.SkiaSharpView.Painting;

using SkiaSharp;
using QuaraRa;

using QuaraRa;

#nullable enable

public abstract class PaintedSeries : NamedModel, IPaintedSeries
{
    [JsonPropertyName("Color")]
    public ColorValue
    Color
    {
        get => ColorValue;
        set
        {
            // Caches are reset and the database write runs only when SetIfChanged returns true.
            if (CoreUtilities.SetIfChanged(value, ref ColorValue))
            {
                InvalidatePaints();
                if (PersistEnabled)
                    SqliteHelpers.ExecuteNonQuery2(LegacyDataImporter.Connection, SqlBuilder<IFilteredQuery, IDefaultEntity>.Render(SqlFragments.SetValue<IWhereQuery, IDefaultEntity>(SqliteHelpers.SelectWhereEquals(TableName.FromString(EntityName), ColumnName.FromString(Strings.Lookup("Color")), ObjectValue.FromInt32(value.ToPackedArgb())), ColumnName.FromString("ID"), ObjectValue.FromInt32(Id2))));
            }
        }
    }

    /// <summary>
    /// Each cache is built on first access through ??=, and all of them except BackgroundPaint pass
    /// DateTimeHelpers.Day as a second argument.
    /// </summary>
    internal ExpiringCache<SolidColorPaint>
    ColorPaint => colorPaintCache ??= new ExpiringCache<SolidColorPaint>(CreateColorPaint, DateTimeHelpers.Day);

    /// <summary>
    /// Desaturated variant of Color used by both bold text paints; it is recomputed on every read.
    /// </summary>
    internal RgbColor
    AdjustedColor => ColorConversion.DecreaseSaturation<ColorValue>(Color, 0.25F, 0.0F, 1.0F);

    internal ExpiringCache<SolidColorPaint>
    BoldLabelPaint => boldLabelPaintCache ??= new ExpiringCache<SolidColorPaint>(CreateBoldLabelPaint, DateTimeHelpers.Day);

    internal ExpiringCache<SolidColorPaint>
    BoldTextPaint => boldTextPaintCache ??= new ExpiringCache<SolidColorPaint>(CreateBoldTextPaint, DateTimeHelpers.Day);

    internal ExpiringCache<ColorPaint>
    BackgroundPaint => backgroundPaintCache ??= new ExpiringCache<ColorPaint>(CreateBackgroundPaint);

    internal ExpiringCache<LinearGradientPaint>
    GradientPaint => gradientPaintCache ??= new ExpiringCache<LinearGradientPaint>(CreateGradientPaint, DateTimeHelpers.Day);

    internal ExpiringCache<LinearGradientPaint>
    EdgeGradientPaint => edgeGradientPaintCache ??= new ExpiringCache<LinearGradientPaint>(CreateEdgeGradientPaint, DateTimeHelpers.Day);

    internal ExpiringCache<LinearGradientPaint>
    LightGradientPaint => lightGradientPaintCache ??= new ExpiringCache<LinearGradientPaint>(CreateLightGradientPaint, DateTimeHelpers.Day);

    /// <summary>
    /// Forces the color opaque before converting it to an SKColor.
    /// </summary>
    SolidColorPaint
    CreateColorPaint() => new(ColorExtensions.ToSkColor(Color.MakeOpaque(true)));

    SolidColorPaint
    CreateBoldLabelPaint() => new(ColorExtensions.ToSkColorWithAlpha(AdjustedColor, 1F)) { SKFontStyle = SKFontStyle.Bold, FontFamily = Strings.Lookup("Consolas") };

    SolidColorPaint
    CreateBoldTextPaint() => new(ColorExtensions.ToSkColorWithAlpha(AdjustedColor, 1F)) { SKFontStyle = SKFontStyle.Bold, FontFamily = Strings.Lookup("Consolas") };

    /// <summary>
    /// WithAlpha takes a byte, so a value of 50 out of 255 draws the color at roughly 20% opacity.
    /// </summary>
    ColorPaint
    CreateBackgroundPaint() => new(ColorExtensions.ToSkColor(Color).WithAlpha(50));

    /// <summary>
    /// Two-stop vertical gradient running from a more saturated to a less saturated variant of
    /// Color, with stops at 0.05 and 0.95 and mirrored beyond its ends.
    /// </summary>
    LinearGradientPaint
    CreateGradientPaint() => new LinearGradientPaint(new SKColor[] {
            ColorExtensions.ToSkColorWithAlpha(ColorConversion.IncreaseSaturation<ColorValue>(Color, 2F, 0.0F, 0.51F), 1F),
            ColorExtensions.ToSkColorWithAlpha(ColorConversion.DecreaseSaturation<ColorValue>(Color, 0.6F, 0.0F, 1.0F), 1F)
        }, new SKPoint(0.0F, 0.5F), new SKPoint(0.0F, 0.4F), new float[] { 0.05F, 0.95F }, SKShaderTileMode.Mirror) {
            SKFontStyle = SKFontStyle.Bold,
            FontFamily  = SKTypeface.Default?.FamilyName
        };

    /// <summary>
    /// Uses the same colors spread from y 0.1 to 0.9 with default stop positions; Decal tiling
    /// leaves the area outside that span transparent.
    /// </summary>
    LinearGradientPaint
    CreateEdgeGradientPaint() => new LinearGradientPaint(new SKColor[] {
            ColorExtensions.ToSkColorWithAlpha(ColorConversion.IncreaseSaturation<ColorValue>(Color, 2F, 0.0F, 0.51F), 1F),
            ColorExtensions.ToSkColorWithAlpha(ColorConversion.DecreaseSaturation<ColorValue>(Color, 0.6F, 0.0F, 1.0F), 1F)
        }, new SKPoint(0.0F, 0.1F), new SKPoint(0.0F, 0.9F), null, SKShaderTileMode.Decal) {
            SKFontStyle = SKFontStyle.Bold,
            FontFamily  = SKTypeface.Default?.FamilyName
        };

    /// <summary>
    /// Matches the gradient paint except that both stops use an alpha argument of 0.85 instead of
    /// 1.
    /// </summary>
    LinearGradientPaint
    CreateLightGradientPaint() => new LinearGradientPaint(new SKColor[] {
            ColorExtensions.ToSkColorWithAlpha(ColorConversion.IncreaseSaturation<ColorValue>(Color, 2F, 0.0F, 0.51F), 0.85F),
            ColorExtensions.ToSkColorWithAlpha(ColorConversion.DecreaseSaturation<ColorValue>(Color, 0.6F, 0.0F, 1.0F), 0.85F)
        }, new SKPoint(0.0F, 0.5F), new SKPoint(0.0F, 0.4F), new float[] { 0.05F, 0.95F }, SKShaderTileMode.Mirror) {
            SKFontStyle = SKFontStyle.Bold,
            FontFamily  = SKTypeface.Default?.FamilyName
        };

    void
    InvalidatePaints()
    {
        // Reading each property creates its cache if it is absent, so the first color change also
        // allocates these caches.
        ColorPaint.Invalidate();
        BoldLabelPaint.Invalidate();
        BoldTextPaint.Invalidate();
        GradientPaint.Invalidate();
        EdgeGradientPaint.Invalidate();
        LightGradientPaint.Invalidate();
    }

    /// <summary>
    /// Backing field for Color; writing it directly skips cache invalidation and persistence.
    /// </summary>
    protected ColorValue ColorValue;

    ExpiringCache<SolidColorPaint>? colorPaintCache;

    ExpiringCache<SolidColorPaint>? boldLabelPaintCache;

    ExpiringCache<SolidColorPaint>? boldTextPaintCache;

    ExpiringCache<ColorPaint>? backgroundPaintCache;

    ExpiringCache<LinearGradientPaint>? gradientPaintCache;

    ExpiringCache<LinearGradientPaint>? edgeGradientPaintCache;

    ExpiringCache<LinearGradientPaint>? lightGradientPaintCache;
}
