/*
 * Wraps a dock container item and returns the view hosted in its panel, or the main form's
 * existing view when the panel is empty.
 */
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Control = System.Windows.Forms.Control;

internal struct DockItemContent {

    private DockContainerItem? dockItem;

    internal ExportableView Content {
        get {
            // Assumes the dock item's control is a PanelDockContainer; any other control type
            // makes this cast throw.
            Control.ControlCollection controls = ((PanelDockContainer)DockItem.Control).Controls;
            return controls.Count == 0 ? MainForm.Instance.ExistingView : (ExportableView)controls[0];
        }
    }

    internal DockContainerItem DockItem {
        get {
            return dockItem!;
        }
        set {
            dockItem = value;
        }
    }
}
