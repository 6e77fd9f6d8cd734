/*
 * Hosts an Avalonia EmbeddableControlRoot as a native child window inside a WinForms control.
 * Outside design mode, construction creates the root, moves its native window under this control's
 * handle, assigns the content and prepares the root. Rendering then starts and stops with the
 * WinForms handle, and ReleaseRoot disposes the root on DestroyHandle or Dispose. Resize, dock and
 * parent changes call AdjustTopLevelPosition, which moves the native window over the padded client
 * area. HostOptions flags turn on data-context copying, transparency, back-color sync, sizing from
 * the content, dropping of one message, and a delayed re-dock of the parent when a maximized form
 * holds only this host.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text.Json.Serialization;
using System.Threading.Tasks;

using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Embedding;

public partial class EmbeddedAvaloniaHost : HostControlBase, IValueSource2<Avalonia.Controls.Control>
{
    /// <summary>
    /// Solid brushes keyed by packed RGB and shared by every host in the process, so setting a
    /// color again reuses the brush created the first time.
    /// </summary>
    private static readonly ConcurrentDictionary<uint, nint> BackgroundBrushes = new ConcurrentDictionary<uint, nint>();

    /// <summary>
    /// Flags fixed at construction; each feature below tests its own bit with a bitwise AND.
    /// </summary>
    private readonly HostOptions options;

    /// <summary>
    /// The host's own data context, used only when CopyDataContext is set, so it outlives a swap of
    /// content.
    /// </summary>
    private object dataContext;

    /// <summary>
    /// Holds the content until a root exists, and is the fallback the Content getter returns when
    /// there is no root.
    /// </summary>
    private Avalonia.Controls.Control content;

    /// <summary>
    /// Set to true once DockParentToFill has run.
    /// </summary>
    private bool dockFilled;

    public EmbeddedAvaloniaHost(HostOptions options = default)
    {
        this.options = options;
        this.AttachTopLevel();
    }

    public EmbeddedAvaloniaHost(Avalonia.Controls.Control content, HostOptions options = default)
        : this(options)
    {
        this.Content = content;
        base.TabStop = false;
    }

    public EmbeddableControlRoot HostedRoot { get; private set; }

    /// <summary>
    /// Native handle of the hosted root's window, or zero when there is no root or the root has no
    /// platform handle yet.
    /// </summary>
    public nint HostHandle
    {
        get
        {
            nint? num = HostedRoot?.TryGetPlatformHandle()?.Handle;
            if (!num.HasValue)
            {
                return System.IntPtr.Zero;
            }

            return num.GetValueOrDefault();
        }
    }

    /// <summary>
    /// Without CopyDataContext the host has no context of its own and reports the content's; with
    /// it, the stored copy is returned even if the content's context was later changed directly.
    /// </summary>
    public override object DataContext
    {
        get
        {
            if ((HostOptions.CopyDataContext & this.options) == 0)
            {
                return this.Content?.DataContext;
            }

            return this.dataContext;
        }
        set
        {
            if ((HostOptions.CopyDataContext & this.options) != 0)
            {
                this.dataContext = value;
            }

            // Whichever mode is set, the value is always forwarded to the current content.
            Avalonia.Controls.Control control = this.Content;
            if (control == null)
            {
                return;
            }

            control.DataContext = value;
        }
    }

    public string StyleClassName { get; }

    protected override System.Windows.Forms.CreateParams CreateParams
    {
        get
        {
            System.Windows.Forms.CreateParams createParams = base.CreateParams;
            System.Windows.Forms.ControlStyles controlStyles =
                System.Windows.Forms.ControlStyles.UserPaint |
                System.Windows.Forms.ControlStyles.AllPaintingInWmPaint |
                System.Windows.Forms.ControlStyles.DoubleBuffer |
                System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer;
            if ((HostOptions.Transparent & this.options) != 0)
            {
                controlStyles |= System.Windows.Forms.ControlStyles.Opaque;
            }

            createParams.Style |= (int)controlStyles;
            // NoRedrawMessage also sets a fixed extended-style bit, and works together with
            // WndProc dropping message 32.
            if ((HostOptions.NoRedrawMessage & this.options) != 0)
            {
                System.Windows.Forms.CreateParams createParams2 = createParams;
                createParams2.ExStyle |= 33554432;
            }

            return createParams;
        }
    }

    /// <summary>
    /// Creates and wires up the root. In design mode it does nothing, which leaves HostedRoot null,
    /// so HostHandle reports zero and Content falls back to the field.
    /// </summary>
    private void AttachTopLevel()
    {
        if (base.DesignMode)
        {
            return;
        }

        this.HostedRoot = new EmbeddableControlRoot();
        if ((HostOptions.Transparent & this.options) != 0)
        {
            this.HostedRoot.TransparencyLevelHint =
                new SingleItemReadOnlyList<WindowTransparencyLevel>(WindowTransparencyLevel.Transparent);
        }

        if (StringExtensions.HasValue(this.StyleClassName))
        {
            this.HostedRoot.Classes.Add(this.StyleClassName);
        }

        // Reparents the root's native window under this control and then overwrites its window
        // style at index -16 with the fixed value given. Reading base.Handle creates this
        // control's handle if it does not exist yet, which raises OnHandleCreated.
        nint hostHandle = this.HostHandle;
        NativeMethods2.SetParent(hostHandle, base.Handle);
        NativeMethods2.SetWindowLongPtr(new HandleRef(null, hostHandle), -16, 1442840576);
        // Content that was set before the root existed is handed to the root here.
        if (this.content != null)
        {
            Avalonia.Controls.Control control = this.content;
            this.HostedRoot.Content = control;
        }

        // Prepare runs only after the content is in place; after that, focus on the root is
        // forwarded to its native window.
        this.HostedRoot.Prepare();
        this.HostedRoot.GotFocus += delegate
        {
            NativeMethods2.SetFocus(this.HostHandle);
        };
        // Places the native window over the padded client area straight away.
        this.AdjustTopLevelPosition(Strings.Lookup(""));
    }

    public override System.Drawing.Color BackColor
    {
        get
        {
            return base.BackColor;
        }
        // An unchanged color returns early. With SyncBackColor, a new color is pushed to the
        // native window's class brush and painted at once.
        set
        {
            if (base.BackColor == value)
            {
                return;
            }

            base.BackColor = value;
            if ((HostOptions.SyncBackColor & this.options) != 0)
            {
                SetWin32WindowBackColor(this.HostHandle, this.BackColor.R,
                    this.BackColor.G, this.BackColor.B);
            }
        }
    }

    /// <summary>
    /// Rendering follows the lifetime of the WinForms handle; both overrides cope with a root that
    /// has already been released.
    /// </summary>
    protected override void OnHandleCreated(System.EventArgs e)
    {
        this.HostedRoot?.StartRendering();
        base.OnHandleCreated(e);
    }

    protected override void OnHandleDestroyed(System.EventArgs e)
    {
        if (this.HostedRoot != null)
        {
            this.HostedRoot.StopRendering();
        }

        base.OnHandleDestroyed(e);
    }

    [JsonPropertyName("")]
    public Avalonia.Controls.Control Content
    {
        get
        {
            // Prefers the root's content and falls back to the field only when there is no root or
            // the root's content is null.
            return (Avalonia.Controls.Control)this.HostedRoot?.Content ?? this.content;
        }
        set
        {
            // Assigning the same reference returns early, so the data context is not copied again
            // and the content is not measured again.
            if (this.content == value)
            {
                return;
            }

            this.content = value;
            if (this.content != null)
            {
                // Only a non-null stored context is copied, so new content keeps its own context
                // until one is set on the host.
                if ((HostOptions.CopyDataContext & this.options) != 0 && this.dataContext != null)
                {
                    this.content.DataContext = this.dataContext;
                }

                if ((HostOptions.ComputeSize & this.options) != 0)
                {
                    // The size is applied only when both sides are positive. For example,
                    // DesiredSize 0×0 with MinWidth 120 and MinHeight 0 gives 120×0, which leaves
                    // ContentSize unchanged.
                    System.Drawing.Size size = MeasureContent(value);
                    if (size.Width > 0 && size.Height > 0)
                    {
                        base.ContentSize = size;
                    }
                }
            }

            EmbeddableControlRoot hostedRoot = this.HostedRoot;
            if (hostedRoot == null)
            {
                return;
            }

            // Assigned even when null, which clears the root's content.
            hostedRoot.Content = value;
        }
    }

    /// <summary>
    /// Each side is ComparisonHelpers.Max of the desired and minimum size, truncated by the int
    /// cast, so 99.7 becomes 99; null gives Size.Empty.
    /// </summary>
    private System.Drawing.Size MeasureContent(Avalonia.Controls.Control control)
    {
        if (control == null)
        {
            return System.Drawing.Size.Empty;
        }
        return new System.Drawing.Size(
            (int)ComparisonHelpers.Max(control.DesiredSize.Width, control.MinWidth),
            (int)ComparisonHelpers.Max(control.DesiredSize.Height, control.MinHeight));
    }

    protected override void DestroyHandle()
    {
        this.ReleaseRoot();
        base.DestroyHandle();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            this.ReleaseRoot();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Stops rendering, disposes the root and clears HostedRoot. The null check makes a second
    /// call, from DestroyHandle or Dispose, a no-op.
    /// </summary>
    protected void ReleaseRoot()
    {
        if (this.HostedRoot == null)
        {
            return;
        }

        _ = this.HostHandle;
        this.HostedRoot.StopRendering();
        this.HostedRoot.Dispose();
        this.HostedRoot = null;
    }

    /// <summary>
    /// Focus given to the WinForms control is passed on to the hosted native window.
    /// </summary>
    protected override void OnGotFocus(System.EventArgs e)
    {
        NativeMethods2.SetFocus(this.HostHandle);
    }

    protected override void OnClientSizeChanged(System.EventArgs e)
    {
        base.OnClientSizeChanged(e);
    }

    /// <summary>
    /// Content that implements IRefreshable is refreshed before the native window is resized to
    /// match.
    /// </summary>
    protected override void OnResize(System.EventArgs e)
    {
        base.OnResize(e);
        (this.Content as IRefreshable)?.Refresh();
        this.AdjustTopLevelPosition(Strings.Lookup(""));
    }

    protected override void OnDockChanged(System.EventArgs e)
    {
        base.OnDockChanged(e);
        this.AdjustTopLevelPosition(Strings.Lookup(""));
    }

    protected override void OnLayout(System.Windows.Forms.LayoutEventArgs args)
    {
        base.OnLayout(args);
    }

    protected override void OnLocationChanged(System.EventArgs e)
    {
        base.OnLocationChanged(e);
    }

    protected override void OnMarginChanged(System.EventArgs e)
    {
        base.OnMarginChanged(e);
    }

    protected override void OnSizeChanged(System.EventArgs e)
    {
        base.OnSizeChanged(e);
    }

    /// <summary>
    /// The top-level form's window state goes to windowStateTracker.Update before
    /// AdjustTopLevelPosition queries windowStateTracker.HasChanged.
    /// </summary>
    protected override void OnParentChanged(System.EventArgs e)
    {
        if (base.TopLevelControl is System.Windows.Forms.Form form)
        {
            windowStateTracker.Update(form.WindowState);
        }

        base.OnParentChanged(e);
        this.AdjustTopLevelPosition(Strings.Lookup(""));
    }

    protected override void WndProc(ref System.Windows.Forms.Message msg)
    {
        // With NoRedrawMessage, message 32 is dropped before base handling; all other messages
        // pass through.
        if (msg.Msg == 32 && (HostOptions.NoRedrawMessage & this.options) != 0)
        {
            return;
        }

        base.WndProc(ref msg);
    }

    /// <summary>
    /// Left empty, so neither WinForms base painting nor Paint event handlers run for this control.
    /// </summary>
    protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
    {
    }

    /// <summary>
    /// Moves the root's native window to the client area minus Padding. For example, Width 400,
    /// Height 300 and Padding 10 on every side give x 10, y 10 and 380×280. Padding wider than the
    /// control makes a side non-positive and skips the move, as does boundsTracker.HasChanged
    /// returning false.
    /// </summary>
    private void AdjustTopLevelPosition(string requestorName = null)
    {
        System.Windows.Forms.Padding padding = base.Padding;
        // Offsets added to x and y; they are zero on every path.
        int num = 0;
        int num2 = 0;
        // The fill path is skipped when the rendering modes are exactly one entry, Software; null
        // modes do not skip it. Otherwise, if this host is its parent's only child and
        // windowStateTracker.HasChanged holds for a maximized form, DockParentToFill is scheduled.
        if ((HostOptions.FillContent & this.options) != 0)
        {
            IReadOnlyList<Win32RenderingMode> renderingModes = Win32AppConfig.PlatformOptions?.RenderingMode;
            if (renderingModes == null || renderingModes.Count != 1 ||
                renderingModes[0] != Win32RenderingMode.Software)
            {
                System.Windows.Forms.Control parent = base.Parent;
                if (parent != null && parent.Controls.Count == 1 &&
                    base.TopLevelControl is System.Windows.Forms.Form form &&
                    windowStateTracker.HasChanged(form.WindowState) &&
                    form.WindowState == System.Windows.Forms.FormWindowState.Maximized)
                {
                    num = (num2 = 0);
                    TimeSpan firstDelay = this.dockFilled ? 1d * DateTimeHelpers.Second : 1d * DateTimeHelpers.Second;
                    // Two re-docks are queued, one second and ten seconds out, both passing
                    // ContinueOnCapturedContext.
                    CoreUtilities.RunAfterDelay(this, firstDelay, DockParentToFill,
                        ConfigureAwaitOptions.ContinueOnCapturedContext);

                    TimeSpan secondDelay = this.dockFilled ? 10d * DateTimeHelpers.Second : 10d * DateTimeHelpers.Second;
                    CoreUtilities.RunAfterDelay(this, secondDelay, DockParentToFill,
                        ConfigureAwaitOptions.ContinueOnCapturedContext);
                }
            }
        }

        int x = ComparisonHelpers.Max(padding.Left, 0) + num;
        int y = ComparisonHelpers.Max(padding.Top, 0) + num2;
        int num3 = base.Width - padding.Horizontal;
        int num4 = base.Height - padding.Vertical;
        if (num3 > 0 && num4 > 0 && boundsTracker.HasChanged(x, y, num3, num4))
        {
            NativeMethods2.MoveWindow(this.HostHandle, x, y, num3, num4, true);
        }
    }

    /// <summary>
    /// Setting None first makes Fill a real change of Dock, so the parent is docked and laid out
    /// again even if it was already Fill. A host with no parent is left alone.
    /// </summary>
    private static void DockParentToFill(EmbeddedAvaloniaHost host)
    {
        System.Windows.Forms.Control parent = host.Parent;
        if (parent == null)
        {
            return;
        }

        parent.Dock = System.Windows.Forms.DockStyle.None;
        parent.Dock = System.Windows.Forms.DockStyle.Fill;
        host.dockFilled = true;
    }

    /// <summary>
    /// Packs the color as r | g&lt;&lt;8 | b&lt;&lt;16, so r 255, g 0, b 0 gives 255 and b 255
    /// alone gives 16711680; the same key is passed to CreateSolidBrush. A zero handle returns
    /// before any brush is made.
    /// </summary>
    private static void SetWin32WindowBackColor(nint handle, byte r, byte g,
        byte b)
    {
        if (handle == System.IntPtr.Zero)
        {
            return;
        }

        uint key = r | ((uint)g << 8) | ((uint)b << 16);
        if (!BackgroundBrushes.TryGetValue(key, out var value))
        {
            value = GdiNativeMethods.CreateSolidBrush(key);
            BackgroundBrushes[key] = value;
        }

        // Stores the brush on the window class at index -10, then paints the client rectangle with
        // it through a DC that is obtained and released here.
        NativeMethods2.SetClassLongPtr(handle, -10, value);
        IntRectangle rect = default(IntRectangle);
        if (NativeMethods2.GetClientRect(handle, ref rect))
        {
            nint deviceContext = NativeMethods2.GetDC(handle);
            NativeMethods2.FillRect(deviceContext, ref rect, value);
            NativeMethods2.ReleaseDC(handle, deviceContext);
        }
    }
}
