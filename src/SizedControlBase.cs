/*
 * Base control that exposes its bounds' width and height plus the DefaultDpi vector, and requests
 * a repaint whenever it loses focus.
 */
using Avalonia;
using Avalonia.Interactivity;

public abstract class SizedControlBase : BoundedControlBase
{
    protected double BoundsWidth
    {
        get => this.Bounds.Width;
    }

    protected double BoundsHeight
    {
        get => this.Bounds.Height;
    }

    protected Vector DefaultVector
    {
        get => DefaultDpi.Value;
    }

    protected override void OnLostFocus(RoutedEventArgs e)
    {
        this.InvalidateVisual();
        base.OnLostFocus(e);
    }

    protected SizedControlBase()
    {
    }
}
