using System.Globalization;
using Avalonia.Data.Converters;
using LiveChartsCore;
using LiveChartsCore.Kernel.Sketches;
using LiveChartsCore.Measure;
using Bitmap = Avalonia.Media.Imaging.Bitmap;

/// <summary>
/// Chart series and their images: the value series a chart series draws, and the icons of days, categories and signs.
/// </summary>
public static class SeriesHelper
{
    /// <summary>Whether the item lists show the preview column.</summary>
    public static bool ShowPreview { get; set; } = true;

    /// <summary>Whether the item lists show the metrics and rank columns.</summary>
    public static bool ShowMetrics { get; set; } = true;

    /// <summary>Format of the creation dates the item lists show.</summary>
    public static string DateFormat { get; set; } = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;

    /// <summary>Legend position of a chart: shown at the top when the chart options ask for a legend.</summary>
    public static IValueConverter LegendPositionConverter { get; } = new FuncValueConverter<object, LegendPosition>(static value => value switch
    {
        LegendPosition position => position,
        bool shown => shown ? LegendPosition.Top : LegendPosition.Hidden,
        null => LegendPosition.Hidden,
        _ => LegendPosition.Top,
    });

    /// <summary>The value series a chart series draws (its tag).</summary>
    public static bool TryGetValueSeries(ISeries series, out ValueSeries values)
    {
        values = series?.Tag as ValueSeries;
        return values != null;
    }

    /// <summary>The value series of a cartesian line or column series, whose style the chart settings set.</summary>
    public static bool TryGetCartesianLineStyle(ISeries series, out ValueSeries style)
    {
        style = null;
        return series is ICartesianSeries && TryGetValueSeries(series, out style);
    }

    public static Bitmap GetIcon(LocalMoment day) => BitmapConverter2.ToAvaloniaBitmap(BitmapLoader.GetBitmap(day, FlagSet.Size24));

    public static Bitmap GetCategoryImage(AppointmentType category) =>
        BitmapConverter2.ToAvaloniaBitmap(category == AppointmentType.System ? ImageResources2.Image41 : ImageResources2.Image30);

    public static Bitmap GetZodiacImage(IconItem sign) => sign == null ? null : BitmapConverter2.ToAvaloniaBitmap(BitmapLoader.GetIconBitmap(sign, FlagSet.Size48));
}
