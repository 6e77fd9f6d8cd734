using System;
using System.Drawing;

/// <summary>
/// Переводы между точками, размерами и прямоугольниками WinForms и обобщёнными <see cref="ChartHost2{T}"/>,
/// <see cref="BoundsRect{T}"/>, <see cref="Dimensions{T}"/>.
/// </summary>
public static class PointConverter
{
    public static ChartHost2<int> ToPair(Point point) => new(point.X, point.Y);

    public static ChartHost2<int> FromPoint(Point point) => ToPair(point);

    public static ChartHost2<int> ToChartPoint(Point point) => ToPair(point);

    public static ChartHost2<int> ToIntPoint(Point point) => ToPair(point);

    public static ChartHost2<int> AsPair(Point point) => ToPair(point);

    public static Point ToDrawingPoint(ChartHost2<int> point) => new(point.X, point.Y);

    public static Point ToPoint(ChartHost2<int> point) => ToDrawingPoint(point);

    public static Point ToGdiPoint(ChartHost2<int> point) => ToDrawingPoint(point);

    public static BoundsRect<int> FromRectangle(Rectangle rectangle) => new(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height);

    public static BoundsRect<int> ToBounds(Rectangle rectangle) => FromRectangle(rectangle);

    /// <summary>
    /// Точка, сдвинутая на <paramref name="offset"/> по обеим осям.
    /// </summary>
    public static Point Offset(Point point, int offset) => new(point.X + offset, point.Y + offset);

    /// <inheritdoc cref="Offset"/>
    public static Point OffsetXY(Point point, int offset) => Offset(point, offset);

    /// <inheritdoc cref="Offset"/>
    public static Point Location(Point point, int offset) => Offset(point, offset);

    /// <summary>
    /// Точка, сдвинутая вниз на <paramref name="offset"/>.
    /// </summary>
    public static Point OffsetY(Point point, int offset) => new(point.X, point.Y + offset);

    /// <summary>
    /// Левый верхний угол прямоугольника.
    /// </summary>
    public static Point TopLeft(Rectangle rectangle) => rectangle.Location;

    /// <inheritdoc cref="TopLeft"/>
    public static Point Location(Rectangle rectangle) => rectangle.Location;

    /// <inheritdoc cref="TopLeft"/>
    public static Point GetLocation(Rectangle rectangle) => rectangle.Location;

    /// <inheritdoc cref="TopLeft"/>
    public static Point ToPoint(Rectangle rectangle) => rectangle.Location;

    /// <inheritdoc cref="TopLeft"/>
    public static Point GetTopLeft(Rectangle rectangle) => rectangle.Location;

    /// <summary>
    /// Левый нижний угол прямоугольника.
    /// </summary>
    public static Point BottomLeft(Rectangle rectangle) => new(rectangle.Left, rectangle.Bottom);

    /// <summary>
    /// Прямоугольник, уменьшенный на <paramref name="margin"/> с каждой стороны.
    /// </summary>
    public static Rectangle Shrink(Rectangle rectangle, int margin)
    {
        rectangle.Inflate(-margin, -margin);
        return rectangle;
    }

    /// <summary>
    /// Прямоугольник заданного размера с левым верхним углом в (<paramref name="x"/>, <paramref name="y"/>).
    /// </summary>
    public static Rectangle ToRectangle(Size size, int x, int y) => new(new Point(x, y), size);

    /// <inheritdoc cref="ToRectangle"/>
    public static Rectangle RectangleAt(Size size, int x, int y) => ToRectangle(size, x, y);

    public static RectangleF ToRectangleF(Rectangle rectangle) => rectangle;

    public static SizeF ToSizeF(Size size) => size;

    /// <summary>
    /// Размер значка, упакованный в <see cref="FlagSet"/>: ширина в старших 16 битах, высота в младших.
    /// </summary>
    public static Size ToSize(FlagSet size) => new(PackedPairHelper.High(size), PackedPairHelper.Low(size));

    /// <inheritdoc cref="ToSize(FlagSet)"/>
    public static Size UnpackSize(FlagSet size) => ToSize(size);

    public static Dimensions<int> ToSize(Size size) => new(size.Width, size.Height);

    /// <summary>
    /// Проверяет, что размер годится для изображения: положительный, а при <paramref name="allowEmpty"/> — хотя бы не отрицательный.
    /// </summary>
    public static bool FitsSize(Size size, bool allowEmpty) =>
        allowEmpty ? size.Width >= 0 && size.Height >= 0 : size.Width > 0 && size.Height > 0;

    /// <summary>
    /// Проверяет, что <paramref name="inner"/> лежит внутри <paramref name="outer"/>; при <paramref name="partial"/> достаточно пересечения.
    /// </summary>
    public static bool FitsWithin(Rectangle inner, Rectangle outer, bool partial) =>
        partial ? outer.IntersectsWith(inner) : outer.Contains(inner);

    /// <summary>
    /// Размер <paramref name="size"/>, вписанный с сохранением пропорций в <paramref name="maxWidth"/> × <paramref name="maxHeight"/>,
    /// но не меньше <paramref name="minWidth"/> × <paramref name="minHeight"/>.
    /// </summary>
    public static Size ScaleToFit(Size size, int maxWidth, int maxHeight, int minWidth, int minHeight)
    {
        if (size.Width <= 0 || size.Height <= 0)
            return new Size(Math.Max(minWidth, maxWidth), Math.Max(minHeight, maxHeight));

        double scale = Math.Min((double)maxWidth / size.Width, (double)maxHeight / size.Height);

        return new Size(Math.Max(minWidth, (int)Math.Round(size.Width * scale)), Math.Max(minHeight, (int)Math.Round(size.Height * scale)));
    }
}
