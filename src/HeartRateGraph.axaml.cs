/*
 * Wraps a DiaryEntry and exposes display-ready values derived from it: thumbnail, title, zodiac
 * preview image and display text. All four are computed on each read rather than stored. Replacing
 * Item therefore raises change notifications for each of them, so bound views re-read them.
 */
using System.Text.Json.Serialization;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Data.Converters;
using Avalonia.Markup.Xaml;
using Avalonia.Media;
using Avalonia.Media.Imaging;
using LiveChartsCore;
using LiveChartsCore.Kernel.Sketches;
using LiveChartsCore.Measure;
using LiveChartsCore.SkiaSharpView;
using LiveChartsCore.SkiaSharpView.Avalonia;
using LiveChartsCore.SkiaSharpView.Drawing.Geometries;
using LiveChartsCore.SkiaSharpView.Painting;
using SkiaSharp;

public class ImageItem : BaseService {

  private DiaryEntry item;

  public ImageItem(
    DiaryEntry c
  ) {
    item = c;
  }

  [JsonPropertyName("")]
  public DiaryEntry Item {
    get => item;
    set {
      // The derived properties are notified only when SetProperty returns true; otherwise none are
      // announced.
      if (this.SetProperty(ref item, value, "")) {
        OnItemChanged();
      }
    }
  }

  public Avalonia.Media.Imaging.Bitmap Thumbnail {
    get {
      // The pattern test fails for null or any other type, which falls through to the category
      // image. A matching bitmap is converted again on every read.
      if (Item.Thumbnail is System.Drawing.Bitmap b) {
        return BitmapConverter2.ToAvaloniaBitmap(b);
      }

      return SeriesHelper.GetCategoryImage(Item.Category);
    }
  }

  public string Title => item.ZodiacSign.Name;

  public Avalonia.Media.Imaging.Bitmap Preview =>
    SeriesHelper.GetZodiacImage(Item.ZodiacSign);

  public string DisplayName => TextFormatter.GetDisplayText(item);

  /// <summary>
  /// Needed because the four derived properties have no setters of their own that could raise
  /// notifications.
  /// </summary>
  protected virtual void OnItemChanged() {
    OnPropertyChanged(nameof(Thumbnail));
    OnPropertyChanged(nameof(DisplayName));
    OnPropertyChanged(nameof(Title));
    OnPropertyChanged(nameof(Preview));
  }

}
