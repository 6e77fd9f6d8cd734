/*
 * Provides base classes for content, templated, user and window controls that all carry the same
 * set of geometry and state interfaces. Each base class keeps a private ControlStateStore field
 * and returns it by reference through IControlState, so interface callers work on the field
 * itself. X and Y come from Bounds. The visible user control and window bases map the interactive,
 * enabled and refresh contracts onto IsVisible, IsEnabled and InvalidateVisual.
 */
using Avalonia.Controls;
using Avalonia.Controls.Primitives;

public class BoundedContentControl : ContentControl, ITopLevelHost<TopLevel>, IBoundsProvider, IExtentSource<double>, IOffsetSource<double>, IBoundedSource<double>, IRange2<double>, IPositionSource<double>, IPair<double>
{
    private ControlStateStore uiControlState;

    /// <summary>
    /// Returning the field by ref lets callers through the interface assign or change the stored
    /// state directly, without a setter.
    /// </summary>
    ref ControlStateStore IControlState.UiControlState => ref uiControlState;

    public double X => Bounds.X;
    public double Y => Bounds.Y;
}

public abstract class BoundedControlBase : Control, ITopLevelHost<TopLevel>, IBoundsProvider, IExtentSource<double>, IOffsetSource<double>, IBoundedSource<double>, IRange2<double>, IPositionSource<double>, IPair<double>
{
    private ControlStateStore uiControlState;

    ref ControlStateStore IControlState.UiControlState => ref uiControlState;

    public double X => Bounds.X;
    public double Y => Bounds.Y;
}

/// <summary>
/// AppBaseControl adds no members; it only fixes VisibleUserControlBase as a common root.
/// </summary>
public abstract class AppBaseControl : VisibleUserControlBase
{
}

public abstract class BoundedTemplatedControl : TemplatedControl, ITopLevelHost<TopLevel>, IBoundsProvider, IExtentSource<double>, IOffsetSource<double>, IBoundedSource<double>, IRange2<double>, IPositionSource<double>, IPair<double>
{
    private ControlStateStore uiControlState;

    ref ControlStateStore IControlState.UiControlState => ref uiControlState;

    public double X => Bounds.X;
    public double Y => Bounds.Y;
}

public abstract class BoundedUserControl : UserControl, ITopLevelHost<TopLevel>, IBoundsProvider, IExtentSource<double>, IOffsetSource<double>, IBoundedSource<double>, IRange2<double>, IPositionSource<double>, IPair<double>
{
    private ControlStateStore uiControlState;

    ref ControlStateStore IControlState.UiControlState => ref uiControlState;

    public double X => Bounds.X;
    public double Y => Bounds.Y;
}

public abstract class VisibleUserControlBase : BoundedUserControl, IActivatable, IEnabledFlag, IRefreshable, IInteractive, IToggleable2, IDialogItem
{
    bool IInteractive.IsInteractive => true;
    bool IInteractive.IsShown => IsVisible;
    bool IEnabledFlag.IsActive { get => IsEnabled; set => IsEnabled = value; }

    /// <summary>
    /// Refresh is virtual here, so derived controls can redraw more than InvalidateVisual does.
    /// </summary>
    public virtual void Refresh() => InvalidateVisual();
}

public abstract class BoundedWindowBase : Window, IExtentSource<double>, IOffsetSource<double>, IBoundedSource<double>, IRange2<double>, IPositionSource<double>, IPair<double>, IPositionSource<int>, IBoundedSource<int>, IActivatable, IEnabledFlag, IRefreshable, IInteractive, IToggleable2, IDialogItem
{
    private ControlStateStore uiControlState;

    ref ControlStateStore IControlState.UiControlState => ref uiControlState;

    bool IInteractive.IsInteractive => true;
    bool IInteractive.IsShown => IsVisible;
    bool IEnabledFlag.IsActive { get => IsEnabled; set => IsEnabled = value; }

    void IRefreshable.Refresh() => InvalidateVisual();

    double IPositionSource<double>.X => Bounds.X;
    /// <summary>
    /// The window has two X values: the double one through IPositionSource&lt;double&gt; comes from
    /// Bounds, and the public int one comes from the window's Position.
    /// </summary>
    public int X => Position.X;

    double IPositionSource<double>.Y => Bounds.Y;
    public int Y => Position.Y;
}
