using LiveChartsCore.Drawing;
using LiveChartsCore.SkiaSharpView.Drawing;
using SkiaSharp;

/// <summary>
/// Chart geometry that draws a bitmap (axis and hover icons) in its bounds.
/// </summary>
public class BitmapGeometry : BoundedDrawnGeometry, IDrawnElement<SkiaSharpDrawingContext>
{
    private readonly SKBitmap bitmap;

    public BitmapGeometry(SKBitmap bitmap)
    {
        this.bitmap = bitmap;
    }

    public void Draw(SkiaSharpDrawingContext context)
    {
        if (bitmap == null || Width <= 0 || Height <= 0)
        {
            return;
        }

        using var paint = new SKPaint { Color = SKColors.White.WithAlpha((byte)(Opacity * 255)) };
        context.Canvas.DrawBitmap(bitmap, new SKRect(X, Y, X + Width, Y + Height), paint);
    }
}
