/*
 * Attaches tooltip-like adorners to controls through attached properties, and also provides a
 * borderless, tooltip-styled popup window and a headered panel. Setting the holder property on a
 * control creates or updates a TipAdornerHost in that control's adorner layer. The control's
 * Initialized and Loaded events then carry clipping, placement, offset and tooltip over to the
 * host. When holding is true, the host takes over the control's ToolTip.Tip and clears it on the
 * control, and later tip changes are pulled in again. TipWindowBase clears and disposes its
 * DataContext each time it is shown or hidden.
 */
using Avalonia;
using Avalonia.Controls.Primitives;
using Avalonia.Controls;
using System;
using System.Text.Json.Serialization;
using Avalonia.Interactivity;
using Avalonia.Input;
using Avalonia.Layout;
using Avalonia.Controls.Metadata;
using Avalonia.Controls.Presenters;

public class TipAdornerHost : AdornerClipBase
{
    static TipAdornerHost()
    {
        // Defaults are no content, holding off, RightEdgeAlignedBottom placement and offsets of 5
        // on each axis. All are one-way attached properties usable on any Control.
        holder = AvaloniaProperty.RegisterAttached<TipAdornerHost, Control, object?>("holder", null, false, Avalonia.Data.BindingMode.OneWay);
        holding = AvaloniaProperty.RegisterAttached<TipAdornerHost, Control, bool>("holding", false, false, Avalonia.Data.BindingMode.OneWay);
        placement = AvaloniaProperty.RegisterAttached<TipAdornerHost, Control, BoxGlyph>("placement", BoxGlyph.RightEdgeAlignedBottom, false, Avalonia.Data.BindingMode.OneWay);

        offsetX = AvaloniaProperty.RegisterAttached<TipAdornerHost, Control, double>("OffsetX", 5, false, Avalonia.Data.BindingMode.OneWay);
        offsetY = AvaloniaProperty.RegisterAttached<TipAdornerHost, Control, double>("OffsetY", 5, false, Avalonia.Data.BindingMode.OneWay);

        holder.Changed.AddClassHandler<Control>(OnHolderPropertyChanged);
        // Every change of any control's ToolTip.Tip reaches HoldTipProperty, which acts only on
        // controls that hold a TipAdornerHost.
        ToolTip.TipProperty.Changed.AddClassHandler<Control>(HoldTipProperty);
    }

    public static object? GetAdornerContent(Control c)
    {
        return c.GetValue(holder);
    }

    public static bool GetAdornerEnabled(Control c)
    {
        return c.GetValue(holding);
    }


    public static BoxGlyph GetAdornerPlacement(Control c)
    {
        return c.GetValue(placement);
    }
    public static void SetAdornerPlacement(Control c, BoxGlyph e)
    {
        c.SetValue(placement, e);
    }

    public static double GetHorizontalOffset(Control c)
    {
        return c.GetValue(offsetX);
    }
    public static void SetHorizontalOffset(Control c, double e)
    {
        c.SetValue(offsetX, e);
    }

    public static double GetVerticalOffset(Control c)
    {
        return c.GetValue(offsetY);
    }

    private static ChartHost2<double> GetOffset(Control c)
    {
        return new ChartHost2<double>(GetHorizontalOffset(c), GetVerticalOffset(c));
    }

    [JsonPropertyName("")]
    public BoxGlyph? Placement
    {
        // Placement is not stored. It is read back from the host's current alignments through
        // AlignmentHelper, and it may be null.
        get => AlignmentHelper.GetAlignmentPreset(this);
        set
        {
            var p = AlignmentHelper.GetAlignmentPreset(this);

            if (p == value) return;

            if (value == null)
            {
                this.HorizontalAlignment = HorizontalAlignment.Stretch;
                this.VerticalAlignment = VerticalAlignment.Stretch;
                return;

            }

            AlignmentHelper.ApplyAlignmentPreset(this, value.Value);
        }
    }

    public ChartHost2<double> Offset
    {
        // Offset has no getter; the field serves only the equality check that skips repeated
        // assignments.
        set
        {
            if (ChartHost2<double>.Equals(this.offset, value)) return;
            this.offset = value;

            // Margin is derived only when a placement can be read; otherwise the new offset is
            // stored and Margin is left as it was. The offset is negated first, so the default 5,
            // 5 becomes -5, -5 applied to a zero four-sided value for that placement.
            if (this.Placement is BoxGlyph place)
            {
                this.Margin = AlignmentHelper.ToThickness<double>(Arithmetic.ApplyOffset<FourSides<double>, double>(FourSides<double>.Zero(), -value.X, -value.Y, place), Orbit.All);
            }
        }
    }

    private ChartHost2<double> offset;

    private static TipAdornerHost AdornerCreate(BoxGlyph placement, ChartHost2<double> offset,  object? content)
    {
        var r = new TipAdornerHost();
        // Placement must be set before Offset, because the Offset setter reads Placement to
        // compute Margin. Reversed, the margin would depend on the new host's default alignment
        // instead of the requested placement.
        r.Placement = placement;
        r.Offset = offset;
        r.Content=content;

        return r;
    }


    private static TipAdornerHost? GetAdorner(Control control)
    {
        return AdornerLayer.GetAdorner(control) as TipAdornerHost;
    }
    private static void SetAdorner(Control control , TipAdornerHost? value)
    {
        AdornerLayer.SetAdorner(control,value);
    }
    private static void RemoveAdorner(Control control)
    {
        // Only a TipAdornerHost adorner is removed. Any other adorner on the control is left in
        // place, and in that case the Loaded handler stays subscribed.
        if ((AdornerLayer.GetAdorner(control) as TipAdornerHost) == null) return;
        control.Loaded -= OnControlLoaded;
        AdornerLayer.SetAdorner(control,(Control?)null);
    }
    private static void OnHolderPropertyChanged(Control c, AvaloniaPropertyChangedEventArgs e)
    {
        // A change from null to null needs no adorner work.
        if(e.OldValue == null && e.NewValue == null) return;

        c.Initialized += OnHolderInitialized;
        c.Loaded += OnControlLoaded;

        if (e.NewValue!=null)
        {
            TipAdornerHost adorner;
            // An existing host is reused only when the previous content was also non-null.
            // Otherwise a new host is built from the control's current placement and offset
            // attached properties.
            if(e.OldValue!=null && GetAdorner(c) is TipAdornerHost existing)
            {
                adorner = existing;
                adorner.Content = e.NewValue;
            }
            else adorner = AdornerCreate(GetAdornerPlacement(c), GetOffset(c), e.NewValue);

            SetAdorner(c, adorner);
        }else
        {
            RemoveAdorner(c);
        }
    }

    private static void OnHolderInitialized(object? sender, EventArgs e)
    {
        if (sender is not Control c || GetAdorner(c) is not TipAdornerHost o) return;

        // Copies the control's clip-enabled attached property, which defaults to true, into the
        // adorner layer's clipping flag for the host.
        bool clip = AdornerClipBase.GetClipEnabled(c);
        AdornerLayer.SetIsClipEnabled(o, clip);
    }

    private static void OnControlLoaded(object? c, RoutedEventArgs e)
    {
        if (c is not Control cast || GetAdorner(cast) is not TipAdornerHost o) return;

        var value = GetAdornerContent(cast);
        var snapshot = GetAdornerPlacement(cast);

        // Placement and offset are read again on load, so values set after the holder property
        // changed still reach the host.
        if (value != null)
        {
            o.Placement = snapshot;
            o.Offset = GetOffset(cast);
        }

        if (GetAdornerEnabled(cast))
        {
            // With holding enabled, the host takes the control's tooltip and shows the Help
            // cursor. Otherwise ToolTipCopier is called with the host first and the control
            // second, the reverse of the order in ConnectWith, and the cursor is cleared.
            o.ConnectWith(cast);
            o.Cursor = CursorCache.GetCursor(StandardCursorType.Help);
        }else
        {
            ToolTipCopier.CopyToolTip(o, cast);
            o.Cursor = null;
        }
    }

    private static void HoldTipProperty(Control control , AvaloniaPropertyChangedEventArgs e)
    {
        var value = GetAdorner(control);

        // Reconnects only when the control has content, has holding enabled and holds a
        // TipAdornerHost; a tip assigned after load reaches the host this way.
        if (GetAdornerContent(control) != null && GetAdornerEnabled(control) && value != null)
        {
            value.ConnectWith(control);
        }
    }

    private void ConnectWith(Control c)
    {
        // Re-entry guard: ToolTip.SetTip below changes the control's Tip, which raises
        // TipProperty.Changed. That reaches HoldTipProperty, which calls ConnectWith again on this
        // host, and the Connecting state stops the nested call.
        if (LifecycleGuard.IsActive(this, ControlStateStore.Connecting)) return;
        var scope = LifecycleGuard.Enter(this, ControlStateStore.Connecting, null);
        try
        {
            ToolTipCopier.CopyToolTip(c, this);
            ToolTip.SetTip(c,null);
            // The host is shown only if its parent visual is effectively visible; with no parent
            // Visual it stays hidden.
            this.IsVisible = (this.Parent as Visual)?.IsEffectivelyVisible??false;
        }
        finally
        {
            // Exit runs in finally, so a throwing copy cannot leave the Connecting state set and
            // block later connections.
            scope.Exit();
        }
    }

    public static readonly AttachedProperty<BoxGlyph> placement;
    public static readonly AttachedProperty<bool> holding;
    public static readonly AttachedProperty<double> offsetX;
    public static readonly AttachedProperty<double> offsetY;
    public static readonly AttachedProperty<object?> holder;

}


public abstract class AdornerClipBase : BoundedContentControl
{
    public static bool GetClipEnabled(Control c)
    {
        return c.GetValue(visible);
    }

    protected AdornerClipBase()
    {
    }

    /// <summary>
    /// Read by TipAdornerHost when a holder control initializes, to set adorner-layer clipping for
    /// its host; defaults to true.
    /// </summary>
    public static readonly AttachedProperty<bool> visible;

    static AdornerClipBase()
    {
        visible = AvaloniaProperty.RegisterAttached<AdornerClipBase, Control, bool>("visable", true, false, Avalonia.Data.BindingMode.OneWay);
    }
}

public abstract class TipWindowBase : BoundedWindowBase
{
    protected TipWindowBase()
    {
        // Content survives Clear. keepDataContext stays false, so the DataContext is disposed and
        // detached every time Clear runs.
        keepContent = true;
        ShowActivated = false;
        ShowInTaskbar = false;
        // The window sizes its height to its content within a 400-unit maximum width. It has no
        // chrome or taskbar entry and never takes activation or focus.
        SizeToContent = SizeToContent.Height;
        MaxWidth = 400;
        SystemDecorations = SystemDecorations.None;
        Title = null;
        TransparencyLevelHint = new ReadOnlyItems<WindowTransparencyLevel>(WindowTransparencyLevel.Transparent);
        ExtendClientAreaChromeHints = Avalonia.Platform.ExtendClientAreaChromeHints.NoChrome;
        WindowStartupLocation = WindowStartupLocation.Manual;
        Focusable = false;
    }

    public bool KeepDataContext { get => this.keepDataContext; }
    public bool KeepContent { get => this.keepContent; }

    private bool keepDataContext;
    private bool keepContent;

    /// <summary>
    /// Uses the ToolTip style key, so tooltip styles from the theme apply to this window.
    /// </summary>
    protected override Type StyleKeyOverride => typeof(ToolTip);


    protected override void OnOpened(EventArgs p)
    {
        base.PseudoClasses.Set(":visible", true);
        base.OnOpened(p);
    }

    private void Clear()
    {
        if(!this.KeepDataContext)
        {
            // The reference is taken before clearing, so a disposable DataContext is disposed and
            // then detached. Content follows the same rule under KeepContent.
            object? obj = this.DataContext;
            if(obj is IDisposable disposable)
            {
                disposable.Dispose();
            }

            this.DataContext = null;
        }

        if(!this.KeepContent)
        {
            object? obj = this.Content;
            if (obj is IDisposable disposable)
            {
                disposable.Dispose();
            }

            this.Content = null;
        }

    }


    public void ShowContentAt<T>(T value, PixelPoint position, Window? target = null)
    {
        // value becomes the DataContext, not the Content; content is passed as null, so the
        // existing Content stays.
        this.ShowAt(position, null, value, target);
    }

    public void ShowAt(PixelPoint position, object? content = null,object? value =null, Window? target=null)
    {
        // Clear runs first and disposes the previous DataContext. Null arguments then leave the
        // DataContext empty, while Content keeps its old value because KeepContent is true.
        Clear();

        if (value != null)
        {
            this.DataContext = value;
        }

        if(content!=null)
        {
            this.Content = content;
        }

        this.Position = position;
        // Topmost is set on every show. With a target the window is shown owned by that window,
        // otherwise unowned.
        this.Topmost = true;

        if(target != null)
        {
            this.Show(target);
            return;
        }

        this.Show();
    }

    public override void Hide()
    {
        base.PseudoClasses.Set(":visible", false);
        base.Hide();
        // Clear runs after hiding, so the DataContext is disposed and detached only once the
        // window is no longer shown.
        Clear();
    }

    protected override void OnPointerExited(PointerEventArgs c)
    {
        // Moving the pointer out of the window hides it at once.
        this.Hide();
        base.OnPointerExited(c);
    }
}

[TemplatePart("PART_Border", typeof(Border))]
[TemplatePart("PART_Header", typeof(ContentPresenter))]
[TemplatePart("PART_Content", typeof(ContentPresenter))]
public class HeaderedPanel : HeaderedContentControl
{
    /// <summary>
    /// new hides the inherited Padding property with one owned by HeaderedPanel, whose default is
    /// 15 on every side.
    /// </summary>
    public static readonly new StyledProperty<Thickness> PaddingProperty;

    static HeaderedPanel()
    {
        PaddingProperty = AvaloniaProperty.Register<HeaderedPanel, Thickness>("Padding", new Thickness(15), false, Avalonia.Data.BindingMode.OneWay);
    }
}
