using System.Collections.Generic;
using System.Windows.Forms;
using Control = System.Windows.Forms.Control;
using SaveFileDialog = System.Windows.Forms.SaveFileDialog;

abstract partial class HostedControlView<T>
{
    private readonly ControlHost2<T> host;
}

abstract partial class ExportableView
{
    private static SaveFileDialog defaultSaveDialog;
    private readonly Grade2 capabilities;
    private bool isActive;
    private ScopeStamp currentValue;
    private bool overlayVisible;
    private Control overlay;
    private readonly List<Control> hiddenControls = new List<Control>();

    /// <summary>The kind of view this is (the main window switches views by it).</summary>
    public abstract ItemKind ViewKind { get; }

    /// <summary>Reloads the view's data from its session.</summary>
    protected abstract void RefreshData();
}
