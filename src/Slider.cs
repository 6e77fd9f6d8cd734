/*
 * Implements a horizontal or vertical slider whose float value runs from 0 to 1. The value maps
 * linearly to a pixel thumb position along the track, with 10 pixels reserved. For a horizontal
 * slider 110 wide, thumb 50 gives 50 / 100 = 0.5. A vertical slider inverts the mapping, so the
 * top end is 1. Pointer drags move the thumb and derive the value. Keys and the wheel step the
 * value by SmallChange and then resync the thumb.
 */
using LiveChartsCore.SkiaSharpView;
using System;
using System.ComponentModel;
using System.Linq;
using System.Text.Json.Serialization;
using Avalonia;
using Avalonia.Controls;
using System.Runtime.CompilerServices;
using Avalonia.Media;
using Avalonia.Media.Immutable;
using Avalonia.Data;
using static System.Math;
using Avalonia.Data.Converters;
using Avalonia.Layout;
using Avalonia.Input;
using System.Timers;

public abstract partial class Slider : ValueControl<float>
{
    protected Slider() : base(StandardCursorType.SizeWestEast)
    {
    }

    /// <summary>   Gets the length of the control along its orientation. </summary>
    protected double TrackLength => Orientation == default ? BoundsWidth : BoundsHeight;

    [JsonPropertyName("")]
    [DefaultValue(default(ResizeCursor))]
    public ResizeCursor Orientation
    {
        get => orientation;
        set
        {
            // The cursor follows the orientation, and the control repaints without resyncing the
            // thumb.
            orientation = value;
            Cursor = new(Orientation == default
                ? StandardCursorType.SizeWestEast : StandardCursorType.SizeNorthSouth);
            InvalidateStyle(false);
        }
    }

    /// <summary>
    /// Gets the rectangle representing the track <br/>
    /// which the thumb is able to be dragged in.
    /// </summary>
    protected Rect ThumbBounds
    { 
        get
        {
            // Horizontal: starts at (4, 10) with width BoundsWidth - 10 and height BoundsHeight -
            // 20; vertical swaps the axes.
            if (Orientation != default) // vertical
                return new Rect(10, 4, BoundsWidth - 2 - 18, BoundsHeight - 1 - 9);
            return new Rect(4, 10, BoundsWidth - 1 - 9, BoundsHeight - 2 - 18); // horizontal
        }
    }

    protected override void RenderThumb(DrawingContext context, bool fullRender, int? position = null, int? extra = null)
    {
        // Uses the same clamp as pointer input, 1 to TrackLength - 10, so the thumb never leaves
        // the track.
        var thumb = MathUtil.Clamp(position.HasValue ? position.Value : thumbPosition, 1d, TrackLength - 9 - 1);

        if (thumb == thumbPosition && !fullRender)
            return; // canv. not changed. thumb. not changed. just return

        // For a partial repaint, a 9-pixel-wide strip of background starting 5 pixels before the
        // old thumb is redrawn to erase it. The start is clamped to 0 at the left or top edge.
        if (!fullRender)
            RenderBackground(context, Orientation == default
                ? new Rect(MathUtil.Max(thumbPosition - 5, 0d), 0, 9, BoundsHeight)
                : new Rect(0, MathUtil.Max(thumbPosition - 5, 0d), BoundsWidth, 9));

        thumbPosition = thumb;

        var bounds = ThumbBounds; // calcd rect, part of this control
        var hsl = Hsl;

        var whitePen = new ImmutablePen(Brushes.White, 1, null, PenLineCap.Round, PenLineJoin.Miter, 2);
        var blackPen = new ImmutablePen(Brushes.Black, 1, null, PenLineCap.Round, PenLineJoin.Miter, 2);
        IImmutableBrush fill;
        ImmutablePen linePen;

        // The thumb fill is white in every branch. Only the center-line pen changes with the
        // lightness, hue and saturation of Fill, and dark Brightness forces it to black below.
        if (hsl.Lightness < 0.78431374f)
            (linePen, fill) = (whitePen, Brushes.White);
        else if (hsl.Hue < 0.072222225f || hsl.Hue > 0.5555556f)
            if (!(hsl.Saturation > 0.27450982f))
                (linePen, fill) = (blackPen, Brushes.White);
            else
                (linePen, fill) = (whitePen, Brushes.White);
        else
            (linePen, fill) = (blackPen, Brushes.White);

        if (Brightness < 0.5f)
            linePen = blackPen;

        Point[] first, second;

        // Horizontal: two 8-pixel-wide triangles at the top and bottom edges point toward the
        // track. Vertical: five-point arrows sit at the left and right edges.
        if (Orientation == default)
        {
            first =
            [
                new(thumb, 4), new(thumb + 4, 8), new(thumb + 8, 4), // \/
            ];
            second = // /\
            [
                new(thumb, BoundsHeight - 4), new(thumb + 4, BoundsHeight - 8), 
                new(thumb + 8, BoundsHeight - 4)
            ];
        }
        else
        {
            first =
            [
                new(2, thumb), new(4, thumb),
                new(8, thumb + 4), new(4, thumb + 8),
                new(2, thumb + 8)
            ];
            second =
            [
                new(BoundsWidth - 2, thumb), new(BoundsWidth - 4, thumb),
                new(BoundsWidth - 8, thumb + 4), new(BoundsWidth - 4, thumb + 8),
                new(BoundsWidth - 2, thumb + 8)
            ];
        }

        context.DrawGeometry(
            fill, blackPen, new PolylineGeometry(first, true));
        context.DrawGeometry(
            fill, blackPen, new PolylineGeometry(second, true));

        // The erased background strip also covered part of the track outline, so a partial repaint
        // redraws it.
        if (!fullRender)
            RenderTrack(context);

        if (Orientation == default)
        {
            // The center line sits 4 pixels into the thumb and is limited to one pixel inside the
            // track's right or bottom edge.
            context.DrawLine(
                linePen,
                new Point(MathUtil.Min(thumbPosition + 4, bounds.Right - 1), bounds.Y - 1),
                new Point(MathUtil.Min(thumbPosition + 4, bounds.Right - 1), bounds.Bottom + 1));
        }
        else
        {
            context.DrawLine(
                linePen,
                new Point(bounds.X - 1, MathUtil.Min(thumbPosition + 4, bounds.Bottom - 1)),
                new Point(bounds.Right + 1, MathUtil.Min(thumbPosition + 4, bounds.Bottom - 1)));
        }
    }

    protected override void RenderTrack(DrawingContext context)
    {
        context.DrawRectangle(new ImmutablePen(Brushes.Black, 1, null, PenLineCap.Flat, PenLineJoin.Miter, 10), ThumbBounds, 0);
    }

    protected override void OnKeyDown(KeyEventArgs e)
    {
        if (IsEffectivelyEnabled)
        {
            // Example: at 0.995, Up gives min(1.005, 1) = 1. At 1, Up yields an unchanged value,
            // so the key is left unhandled.
            var (newValue, handled) = e.Key switch
            {
                Key.Left or Key.Down or Key.Subtract or Key.OemMinus => (MathUtil.Max(storedValue - SmallChange, 0f), true),
                Key.Up or Key.Right or Key.Add or Key.OemPlus => (MathUtil.Min(storedValue + SmallChange, 1f), true),
                _ => (0f, false)
            };

            if (handled && storedValue != newValue)
            {
                var oldValue = storedValue;
                AssignValue(newValue);
                RaiseValueChanged(newValue, oldValue, null);
                e.Handled = true;
            }
        }

        // The base handler runs whether or not the key changed the value.
        base.OnKeyDown(e);
    }

    /// <summary>   Apply the `e` mouse move to thumb pos </summary>
    /// <param name="e">    The pointer event. </param>
    /// <returns>   Did the thumb position change? </returns>
    protected override bool TryUpdateFromPointer(PointerEventArgs e)
    {
        var point = e.GetPosition(this);
        // The pointer coordinate is clamped exactly as in RenderThumb, so a pointer beyond either
        // end pins the thumb at 1 or TrackLength - 10.
        var thumb = MathUtil.Clamp(Orientation == default ? point.X : point.Y, 1d, TrackLength - 9 - 1);

        if (thumb != thumbPosition)
        {
            thumbPosition = thumb;
            return true;
        }

        return false;
    }

    /// <summary>
    /// Computes the value from the thumb position, <br/>
    /// stores it as the current value and returns it.
    /// </summary>
    /// <param name="oldValue">    Returns the old value, before change of thumb position </param>
    /// <returns>   The new value </returns>
    protected override float UpdateValueFromThumb(out float oldValue)
    {
        oldValue = storedValue;
        // Vertical example: height 110 and thumb 25 give 1 - 25 / 100 = 0.75. The thumb minimum of
        // 1 means pointer input alone gives at least 0.01 horizontally.
        return storedValue = MathUtil.Clamp(Orientation == default ? (float)thumbPosition / ((float)BoundsWidth - 9 - 1)
            : 1 - (float)thumbPosition / ((float)BoundsHeight - 9 - 1), 0f, 1f);
    }

    protected override void SyncVisualPosition()
    {
        // The inverse of UpdateValueFromThumb, rounded to whole pixels. Example: width 110 and
        // value 0.3 give round(100 * 0.3) = 30.
        thumbPosition = Orientation == default ? (int)Round((BoundsWidth - 9 - 1) * storedValue)
            : (int)Round((BoundsHeight - 9 - 1) * (1 - storedValue));
    }

    protected override void OnPointerWheelChanged(PointerWheelEventArgs e)
    {
        base.OnPointerWheelChanged(e);

        if (IsEffectivelyEnabled)
        {
            var step = SmallChange;
            // Only the sign of the vertical delta counts, so each wheel event moves by exactly one
            // SmallChange.
            var sign = e.Delta.Y < 0 ? -1 : +1;
            var oldValue = storedValue;
            var newValue = AssignValue(MathUtil.Clamp(storedValue + step * sign, 0f, 1f));

            // The change is raised even when clamping leaves the value unchanged, for example
            // scrolling down at 0.
            RaiseValueChanged(newValue, oldValue, null);
        }
    }

    protected override Rect FocusRect
        => new Rect(0, 0, BoundsWidth - 1, BoundsHeight - 1);
}
