/*
 * Provides a visual-root chrome type and a templated control holding minimize, maximize and close
 * buttons. Setting the EnableAero attached property on a control hands it to the surrounding
 * WindowChromeBehavior's Attach. That happens at once when the control is already under one, or
 * when it later joins a visual tree; clearing the property hands it to Detach. WindowChromeButtons
 * takes its three buttons from its template, routes their clicks to the window's state and Close,
 * and after the window opens mirrors state and activity into classes through two subscriptions
 * that are released on detach.
 */
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Controls.Templates;
using Avalonia.Data;
using Avalonia.Input;
using Avalonia.Interactivity;
using Avalonia.LogicalTree;
using Avalonia.Media;
using Avalonia.VisualTree;
using global::FluentAvalonia.UI.Windowing;

/// <summary>
/// Aero 窗口框架 - 提供 Windows Aero 风格的窗口边框和标题栏支持
/// </summary>
public class WindowChromeBehavior : WindowChromeBase
{
    /// <summary>
    /// 控制按钮模板设置（关闭/最大化/最小化）
    /// </summary>
    public static readonly StyledProperty<AppWindowTemplateSettings> TemplateSettingsProperty = Avalonia.AvaloniaProperty.Register<WindowChromeBehavior, AppWindowTemplateSettings>("");

    /// <summary>
    /// 窗口图标（优先级高于 Window.Icon）
    /// </summary>
    public static readonly StyledProperty<Avalonia.Media.IImage> IconProperty = Avalonia.AvaloniaProperty.Register<WindowChromeBehavior, IImage>("");

    /// <summary>
    /// 启用 Aero 风格的自绘边框与标题
    /// </summary>
    public static readonly AttachedProperty<bool> EnableAeroProperty = Avalonia.AvaloniaProperty.RegisterAttached<WindowChromeBehavior, Control, bool>("");

    /// <summary>
    /// Pseudo-class: when window frame is attached
    /// </summary>
    public static readonly string FrameAttachedPseudoClass = "";

    /// <summary>
    /// Pseudo-class: when window is inactive
    /// </summary>
    public static readonly string InactivePseudoClass = "";

    /// <summary>
    /// Pseudo-class: when HUD theme is active
    /// </summary>
    public static readonly string HudThemePseudoClass = "";

    /// <summary>
    /// Pseudo-class: when Aero border is enabled
    /// </summary>
    public static readonly string AeroBorderPseudoClass = "";

    /// <summary>
    /// Pseudo-class: when extended client area is enabled
    /// </summary>
    public static readonly string ExtendedClientAreaPseudoClass = "";

    /// <summary>
    /// Pseudo-class: when DWM is composited
    /// </summary>
    public static readonly string CompositedPseudoClass = "";

    /// <summary>
    /// Pseudo-class: when window is maximized
    /// </summary>
    public static readonly string MaximizedPseudoClass = "";

    /// <summary>
    /// Pseudo-class: frame title bar context
    /// </summary>
    public static readonly string TitleBarContextPseudoClass = "";

    /// <summary>
    /// Pseudo-class: frame title bar drag handle
    /// </summary>
    public static readonly string DragHandlePseudoClass = "";

    /// <summary>
    /// Pseudo-class: left window decoration host
    /// </summary>
    public static readonly string LeftDecorationHostPseudoClass = "";

    /// <summary>
    /// Pseudo-class: when window is full screen
    /// </summary>
    public static readonly string FullScreenPseudoClass = "";

    /// <summary>
    /// Pseudo-class: shell host area
    /// </summary>
    public static readonly string ShellHostPseudoClass = "";

    /// <summary>
    /// Pseudo-class: title bar search container
    /// </summary>
    public static readonly string SearchContainerPseudoClass = "";

    /// <summary>
    /// Pseudo-class: title bar search box
    /// </summary>
    public static readonly string SearchBoxPseudoClass = "";

    /// <summary>
    /// Pseudo-class: template title host
    /// </summary>
    public static readonly string TitleHostPseudoClass = "";

    /// <summary>
    /// Pseudo-class: title bar user host
    /// </summary>
    public static readonly string UserHostPseudoClass = "";

    /// <summary>
    /// Registers one class handler for every change of EnableAero on any Control, so it runs for
    /// all controls, not per instance.
    /// </summary>
    static WindowChromeBehavior()
    {
        EnableAeroProperty.Changed.AddClassHandler<Control>(OnEnableAeroChanged);
    }

    private static void OnEnableAeroChanged(Control control, AvaloniaPropertyChangedEventArgs args)
    {
        // Top-level and popup roots are skipped, so the property has effect only on controls
        // placed inside one.
        if (control is TopLevel || control is Popup)
        {
            return;
        }

        // On true, attach at once if the visual root is already a WindowChromeBehavior; the return
        // keeps that control from also getting the deferred handler.
        if (args.GetNewValue<Boolean>())
        {
            if (control.GetVisualRoot() is WindowChromeBehavior window)
            {
                window.Attach(control);
                return;
            }

            // Otherwise wait until the control joins a visual tree, except in the designer, where
            // no deferred hookup is made.
            if (!Avalonia.Controls.Design.IsDesignMode)
            {
                control.AttachedToVisualTree += OnVisualAttached;
            }
        }
        else if (control.GetVisualRoot() is WindowChromeBehavior window)
        {
            // On false, detach only when the control sits under a WindowChromeBehavior.
            window.Detach(control);
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void Attach(Control control)
        => throw new System.NotSupportedException();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void Detach(Control control)
        => throw new System.NotSupportedException();

    public bool IsSuppressed
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get => throw new System.NotSupportedException();
    }

    /// <summary>
    /// Runs for a control whose attach was deferred. It removes itself first, so it fires once, and
    /// attaches only if the new root is a WindowChromeBehavior; under any other root the control is
    /// not tried again.
    /// </summary>
    internal static void OnVisualAttached(object? sender, VisualTreeAttachmentEventArgs args)
    {
        Control control = sender as Control;
        control.AttachedToVisualTree -= OnVisualAttached;
        if (control.GetVisualRoot() is WindowChromeBehavior window)
        {
            window.Attach(control);
        }
    }
}

/// <summary>
/// 窗口控制按钮（最小化/最大化/关闭）
/// </summary>
public class WindowChromeButtons : TemplatedControl
{
    /// <summary>
    /// Holds the grouped window-state and activity subscriptions created on Opened; disposed and
    /// cleared when this control leaves the visual tree.
    /// </summary>
    private IDisposable? _subscriptions;
    /// <summary>
    /// Taken from TemplatedParent each time the template is applied; null when that parent is not a
    /// WindowChromeBehavior.
    /// </summary>
    private WindowChromeBehavior? _window;
    private Button? _minimizeButton;
    private Button? _maximizeButton;
    private Button? _closeButton;

    /// <summary>
    /// Gets the minimize button
    /// </summary>
    internal Button MinimizeButton
    {
        get => _minimizeButton;
    }

    /// <summary>
    /// Gets the maximize button
    /// </summary>
    internal Button MaximizeButton
    {
        get => _maximizeButton;
    }

    /// <summary>
    /// Gets the close button
    /// </summary>
    internal Button CloseButton
    {
        get => _closeButton;
    }

    /// <summary>
    /// 不参与 Tab 键导航
    /// </summary>
    public WindowChromeButtons()
    {
        // Kept out of Tab navigation, so keyboard focus skips the caption buttons.
        Avalonia.Input.KeyboardNavigation.SetIsTabStop(this, false);
    }

    /// <summary>
    /// Applies the control template
    /// </summary>
    protected override void OnApplyTemplate(TemplateAppliedEventArgs e)
    {
        // Handlers on buttons from a previous template are removed first, so re-templating leaves
        // no old button wired to this control and no button wired twice.
        if (_minimizeButton != null)
        {
            _minimizeButton.Click -= OnButtonClick;
        }

        if (_maximizeButton != null)
        {
            _maximizeButton.Click -= OnButtonClick;
        }

        if (_closeButton != null)
        {
            _closeButton.Click -= OnButtonClick;
        }

        base.OnApplyTemplate(e);
        // NameScope.Get throws when a part is missing, so the template must supply every named
        // button.
        _minimizeButton = e.NameScope.Get<Button>("");
        _minimizeButton.Click += OnButtonClick;
        _maximizeButton = e.NameScope.Get<Button>("");
        _maximizeButton.Click += OnButtonClick;
        _closeButton = e.NameScope.Get<Button>("");
        _closeButton.Click += OnButtonClick;

        // Window 关联
        _window = TemplatedParent as WindowChromeBehavior;
        // State and activity tracking starts from the window's Opened event, not from template
        // application.
        _window.Opened += new EventHandler((sender, args) =>
        {
            OnWindowOpened(sender, args);
        });

        // When the window reports IsSuppressed, only the close button stays visible.
        if (_window.IsSuppressed)
        {
            _minimizeButton.IsVisible = false;
            _maximizeButton.IsVisible = false;
        }
    }

    /// <summary>
    /// Invoked when the <see cref="T:Avalonia.Controls.Visual" /> is detached from a rooted visual tree.
    /// </summary>
    /// <param name="e">The event args.</param>
    protected override void OnDetachedFromVisualTree(VisualTreeAttachmentEventArgs e)
    {
        base.OnDetachedFromVisualTree(e);
        // The null-conditional covers a control whose window never raised Opened.
        _subscriptions?.Dispose();
        _subscriptions = null;
    }

    private void OnWindowOpened(object? sender, EventArgs e)
    {
        // GetObservable reports the current value first, so the Maximized and FullScreen
        // pseudo-classes are right at once. At most one is on, and both are off for Normal or
        // Minimized.
        IDisposable windowStateSubscription = System.ObservableExtensions.Subscribe(_window.GetObservable(Window.WindowStateProperty), state =>
        {
            Avalonia.Controls.PseudolassesExtensions.Set(PseudoClasses, WindowChromeBehavior.MaximizedPseudoClass, state == WindowState.Maximized);
            Avalonia.Controls.PseudolassesExtensions.Set(PseudoClasses, WindowChromeBehavior.FullScreenPseudoClass, state == WindowState.FullScreen);
        });
        // Inactive marks go on each button's Classes rather than this control's PseudoClasses, so
        // styles can target the buttons directly.
        IDisposable activeSubscription = System.ObservableExtensions.Subscribe(_window.GetObservable(WindowBase.IsActiveProperty), isActive =>
        {
            Avalonia.Controls.PseudolassesExtensions.Set(MinimizeButton.Classes, WindowChromeBehavior.InactivePseudoClass, !isActive);
            Avalonia.Controls.PseudolassesExtensions.Set(MaximizeButton.Classes, WindowChromeBehavior.InactivePseudoClass, !isActive);
            Avalonia.Controls.PseudolassesExtensions.Set(CloseButton.Classes, WindowChromeBehavior.InactivePseudoClass, !isActive);
        });
        // Both subscriptions are grouped so a single Dispose in OnDetachedFromVisualTree ends them
        // together.
        _subscriptions = new DisposableQueue(false, [windowStateSubscription, activeSubscription]);
    }

    private void OnButtonClick(object? sender, RoutedEventArgs e)
    {
        // Clicks before a window has been found do nothing.
        if (_window == null)
        {
            return;
        }

        // Senders are compared by reference with the stored buttons.
        if (sender == _minimizeButton)
        {
            _window.WindowState = WindowState.Minimized;
            return;
        }

        if (sender == _maximizeButton)
        {
            // Maximize toggles: Maximized goes to Normal and Normal to Maximized, while from
            // Minimized or FullScreen the click changes nothing.
            if (_window.WindowState == WindowState.Maximized)
            {
                _window.WindowState = WindowState.Normal;
                return;
            }

            if (_window.WindowState == WindowState.Normal)
            {
                _window.WindowState = WindowState.Maximized;
            }
        }
        else if (sender == _closeButton)
        {
            _window.Close();
        }
    }

    private void UpdateWindowStateClasses(WindowState state)
    {
        // Same mapping as the state subscription: Maximized turns on only MaximizedPseudoClass and
        // FullScreen only FullScreenPseudoClass.
        Avalonia.Controls.PseudolassesExtensions.Set(PseudoClasses, WindowChromeBehavior.MaximizedPseudoClass, state == WindowState.Maximized);
        Avalonia.Controls.PseudolassesExtensions.Set(PseudoClasses, WindowChromeBehavior.FullScreenPseudoClass, state == WindowState.FullScreen);
    }

    private void UpdateActiveClasses(bool isActive)
    {
        // Reads the button properties, so the template must have been applied for these to be
        // non-null.
        Avalonia.Controls.PseudolassesExtensions.Set(MinimizeButton.Classes, WindowChromeBehavior.InactivePseudoClass, !isActive);
        Avalonia.Controls.PseudolassesExtensions.Set(MaximizeButton.Classes, WindowChromeBehavior.InactivePseudoClass, !isActive);
        Avalonia.Controls.PseudolassesExtensions.Set(CloseButton.Classes, WindowChromeBehavior.InactivePseudoClass, !isActive);
    }
}
