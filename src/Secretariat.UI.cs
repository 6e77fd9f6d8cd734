public partial class MainForm : ThemedRibbonForm {
    /// <summary>
    /// Rebuilds the ribbon and panel command state for the kind of item now shown. It works in
    /// three stages: it clears menu items through DisableAllMenuItems, then turns on a shared
    /// baseline of panels and buttons, then lets the switch on CurrentViewKind enable the extra
    /// options for that kind and switch some baseline items back off. Later assignments win, so the
    /// order of stages is what makes a case's false override the baseline's true. Any change to
    /// which controls a kind offers belongs in its case, not in the baseline.
    /// </summary>
    private void RefreshViewCommands() {
        // The reset must run before the baseline and the switch. Each case only lists what it
        // turns on, plus a few overrides, so any item a case does not mention keeps its reset or
        // baseline value. The baseline also hides extraGroup, so it appears only for kinds whose
        // case shows it again. The hostButton line reads ActiveView.IsAvailable without a null
        // check, so ActiveView must be set whenever this method runs.
        this.DisableAllMenuItems();
        ((System.Windows.Forms.Control)this.sidePanel3).Enabled = true;
        ((System.Windows.Forms.Control)this.sidePanel1).Enabled = true;
        ((System.Windows.Forms.Control)this.sidePanel2).Enabled = true;
        ((System.Windows.Forms.Control)this.optionsPanel).Enabled = true;
        ((DevComponents.DotNetBar.BaseItem)this.commonButton1).Enabled = true;
        ((DevComponents.DotNetBar.BaseItem)this.layoutButton).Enabled = true;
        ((DevComponents.DotNetBar.BaseItem)this.commonButton2).Enabled = true;
        ((DevComponents.DotNetBar.BaseItem)this.commonButton3).Enabled = true;
        ((DevComponents.DotNetBar.BaseItem)this.extraGroup).Visible = false;
        ((System.Windows.Forms.Control)this.viewPanel).Enabled = true;
        ((DevComponents.DotNetBar.BaseItem)this.hostButton).Enabled = this.ActiveView.IsAvailable;
        // There is no default branch. A kind with no case keeps only the baseline state, and
        // SetStatusText is not called for it, so the status text is left as it was. The only step
        // after the switch that still runs for it is NudgeRibbonWidths. Inside a case, setting a
        // baseline item to false takes effect because it comes after the baseline assignments
        // above.
        switch (this.CurrentViewKind) {
            // Both UE2 kinds fall through to one shared body. The two differ only where the code
            // compares CurrentViewKind with UE2_LephM. For UE2_LephM, selectionIcon and
            // optionButton8 are enabled. For UE2_LcrossdetM, those same two comparisons give false
            // and both items stay disabled.
            case ItemKind.UE2_LephM:
            // The chained assignments below, such as optionButton2.Enabled = optionButton2.Visible
            // = true, first set Visible and then set Enabled to the same result. Only
            // optionButton2, optionButton5 and optionButton9 are forced visible here; every other
            // item keeps whatever Visible value it already had. commonButton3 is turned back off
            // after the baseline enabled it.
            case ItemKind.UE2_LcrossdetM:
                ((DevComponents.DotNetBar.BaseItem)this.viewButton1).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.viewButton2).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.viewButton3).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.layoutButton).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.selectionIcon).Enabled = this.CurrentViewKind == ItemKind.UE2_LephM;
                ((DevComponents.DotNetBar.BaseItem)this.sizeMenu).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.optionButton1).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.optionButton2).Enabled = ((DevComponents.DotNetBar.BaseItem)this.optionButton2).Visible = true;
                ((DevComponents.DotNetBar.BaseItem)this.optionButton3).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.optionButton4).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.optionButton5).Enabled = ((DevComponents.DotNetBar.BaseItem)this.optionButton5).Visible = true;
                ((DevComponents.DotNetBar.BaseItem)this.optionButton6).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.optionButton7).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.optionButton8).Enabled = this.CurrentViewKind == ItemKind.UE2_LephM;
                ((DevComponents.DotNetBar.BaseItem)this.optionButton9).Enabled = ((DevComponents.DotNetBar.BaseItem)this.optionButton9).Visible = true;
                ((DevComponents.DotNetBar.BaseItem)this.commonButton3).Enabled = false;
                // SetStatusText receives the current kind and one localized string per entry; this
                // case passes four. The entry count differs from case to case, either four, six or
                // seven, so SetStatusText has to accept arrays of varying length.
                this.SetStatusText(this.CurrentViewKind, new[] {
                    Strings.Lookup(""),
                    Strings.Lookup(""),
                    Strings.Lookup(""),
                    Strings.Lookup("")
                                                        });
                // Each case ends with break, so control always leaves the switch and reaches the
                // NudgeRibbonWidths call at the end.
                break;
            // Shows extraGroup again after the baseline hid it, and forces optionButton11 and
            // optionButton12 visible. This case turns off no baseline item, so all three side
            // panels, optionsPanel and commonButton3 stay enabled.
            case ItemKind.REF103n06:
                ((DevComponents.DotNetBar.BaseItem)this.viewButton1).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.viewButton2).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.viewButton3).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.layoutButton).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.optionButton10).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.optionButton11).Enabled = ((DevComponents.DotNetBar.BaseItem)this.optionButton11).Visible = true;
                ((DevComponents.DotNetBar.BaseItem)this.optionButton12).Enabled = ((DevComponents.DotNetBar.BaseItem)this.optionButton12).Visible = true;
                ((DevComponents.DotNetBar.BaseItem)this.optionButton3).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.optionButton1).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.optionButton4).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.extraGroup).Visible = true;
                ((DevComponents.DotNetBar.BaseItem)this.sizeMenu).Enabled = true;
                // Passes six status entries for this kind.
                this.SetStatusText(this.CurrentViewKind, new[] {
                    Strings.Lookup(""),
                    Strings.Lookup(""),
                    Strings.Lookup(""),
                    Strings.Lookup(""),
                    Strings.Lookup(""),
                    Strings.Lookup("")
                                                        });
                break;
            // Leaves the toolbar buttons of the baseline in place but disables all three side
            // panels. In WinForms a disabled container also blocks input to its child controls, so
            // nothing inside those panels can be used for this kind. commonButton3 is turned off
            // as well, while extraGroup stays hidden.
            case ItemKind.Qf_dc1999:
                ((DevComponents.DotNetBar.BaseItem)this.viewButton1).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.viewButton2).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.viewButton3).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.optionButton10).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.optionButton11).Enabled = ((DevComponents.DotNetBar.BaseItem)this.optionButton11).Visible = true;
                ((DevComponents.DotNetBar.BaseItem)this.optionButton12).Enabled = ((DevComponents.DotNetBar.BaseItem)this.optionButton12).Visible = true;
                ((DevComponents.DotNetBar.BaseItem)this.optionButton3).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.layoutButton).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.sizeMenu).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.optionButton1).Enabled = true;
                ((System.Windows.Forms.Control)this.sidePanel1).Enabled = false;
                ((System.Windows.Forms.Control)this.sidePanel2).Enabled = false;
                ((System.Windows.Forms.Control)this.sidePanel3).Enabled = false;
                ((DevComponents.DotNetBar.BaseItem)this.commonButton3).Enabled = false;
                // Passes six status entries.
                this.SetStatusText(this.CurrentViewKind, new[] {
                    Strings.Lookup(""),
                    Strings.Lookup(""),
                    Strings.Lookup(""),
                    Strings.Lookup(""),
                    Strings.Lookup(""),
                    Strings.Lookup("")
                                                        });
                break;
            // Enables optionButton13 and optionButton14 and shows extraGroup. It also disables
            // commonButton2, which is the baseline item this case overrides. optionButton11 is not
            // touched here, so its visibility is whatever it was before this refresh.
            case ItemKind.Qf_dc2023aj:
                ((DevComponents.DotNetBar.BaseItem)this.viewButton1).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.viewButton2).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.viewButton3).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.layoutButton).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.optionButton4).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.optionButton13).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.optionButton10).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.optionButton12).Enabled = ((DevComponents.DotNetBar.BaseItem)this.optionButton12).Visible = true;
                ((DevComponents.DotNetBar.BaseItem)this.optionButton3).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.sizeMenu).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.optionButton1).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.optionButton14).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.commonButton2).Enabled = false;
                ((DevComponents.DotNetBar.BaseItem)this.extraGroup).Visible = true;
                // Passes four status entries.
                this.SetStatusText(this.CurrentViewKind, new[] {
                    Strings.Lookup(""),
                    Strings.Lookup(""),
                    Strings.Lookup(""),
                    Strings.Lookup("")
                                                        });
                break;
            // This is the only case that makes optionGroup visible, and nothing in this method
            // hides it again. The three-way chain sets optionButton17.Enabled to true first, then
            // copies that value into optionButton16 and then optionButton15. Unlike most cases,
            // this one does not enable sizeMenu or optionButton1. It disables commonButton2 and
            // shows extraGroup.
            case ItemKind.Qf_dc2020asiejnn:
                ((DevComponents.DotNetBar.BaseItem)this.viewButton1).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.viewButton2).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.viewButton3).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.layoutButton).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.optionButton12).Enabled = ((DevComponents.DotNetBar.BaseItem)this.optionButton12).Visible = true;
                ((DevComponents.DotNetBar.BaseItem)this.optionButton10).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.optionButton4).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.optionButton13).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.optionButton3).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.optionButton15).Enabled = ((DevComponents.DotNetBar.BaseItem)this.optionButton16).Enabled = ((DevComponents.DotNetBar.BaseItem)this.optionButton17).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.optionGroup).Visible = true;
                ((DevComponents.DotNetBar.BaseItem)this.optionButton14).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.commonButton2).Enabled = false;
                ((DevComponents.DotNetBar.BaseItem)this.extraGroup).Visible = true;
                // Passes four status entries.
                this.SetStatusText(this.CurrentViewKind, new[] {
                    Strings.Lookup(""),
                    Strings.Lookup(""),
                    Strings.Lookup(""),
                    Strings.Lookup("")
                                                        });
                break;
            // Sets the same items to the same values as the Qf_dc1999 case, including disabling
            // all three side panels and commonButton3. Only the status strings passed below can
            // distinguish the two.
            case ItemKind.Mc2012:
                ((DevComponents.DotNetBar.BaseItem)this.viewButton1).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.viewButton2).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.viewButton3).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.optionButton10).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.optionButton11).Enabled = ((DevComponents.DotNetBar.BaseItem)this.optionButton11).Visible = true;
                ((DevComponents.DotNetBar.BaseItem)this.optionButton12).Enabled = ((DevComponents.DotNetBar.BaseItem)this.optionButton12).Visible = true;
                ((DevComponents.DotNetBar.BaseItem)this.optionButton3).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.layoutButton).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.sizeMenu).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.optionButton1).Enabled = true;
                ((System.Windows.Forms.Control)this.sidePanel1).Enabled = false;
                ((System.Windows.Forms.Control)this.sidePanel2).Enabled = false;
                ((System.Windows.Forms.Control)this.sidePanel3).Enabled = false;
                ((DevComponents.DotNetBar.BaseItem)this.commonButton3).Enabled = false;
                // Passes six status entries.
                this.SetStatusText(this.CurrentViewKind, new[] {
                    Strings.Lookup(""),
                    Strings.Lookup(""),
                    Strings.Lookup(""),
                    Strings.Lookup(""),
                    Strings.Lookup(""),
                    Strings.Lookup("")
                                                        });
                break;
            // Keeps the side panels enabled but disables optionsPanel, together with its child
            // controls, and turns off both commonButton2 and commonButton3. Among the option
            // buttons, only optionButton4, optionButton10 and optionButton12 are enabled.
            case ItemKind.Mcj_cgr2011n25:
                ((DevComponents.DotNetBar.BaseItem)this.viewButton1).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.viewButton2).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.viewButton3).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.layoutButton).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.optionButton12).Enabled = ((DevComponents.DotNetBar.BaseItem)this.optionButton12).Visible = true;
                ((DevComponents.DotNetBar.BaseItem)this.optionButton10).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.sizeMenu).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.optionButton4).Enabled = true;
                ((System.Windows.Forms.Control)this.optionsPanel).Enabled = false;
                ((DevComponents.DotNetBar.BaseItem)this.commonButton2).Enabled = false;
                ((DevComponents.DotNetBar.BaseItem)this.commonButton3).Enabled = false;
                // Passes four status entries.
                this.SetStatusText(this.CurrentViewKind, new[] {
                    Strings.Lookup(""),
                    Strings.Lookup(""),
                    Strings.Lookup(""),
                    Strings.Lookup("")
                                                        });
                break;
            // This is the only case that disables layoutButton after the baseline enabled it. It
            // is also the only case that never enables viewButton1 to viewButton3, so those
            // buttons keep the state DisableAllMenuItems left them in. Besides those, it enables a
            // few options and disables optionsPanel and commonButton3.
            case ItemKind.Drrt2006:
                ((DevComponents.DotNetBar.BaseItem)this.layoutButton).Enabled = false;
                ((DevComponents.DotNetBar.BaseItem)this.optionButton4).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.optionButton12).Enabled = ((DevComponents.DotNetBar.BaseItem)this.optionButton12).Visible = true;
                ((DevComponents.DotNetBar.BaseItem)this.optionButton10).Enabled = true;
                ((System.Windows.Forms.Control)this.optionsPanel).Enabled = false;
                ((DevComponents.DotNetBar.BaseItem)this.commonButton3).Enabled = false;
                // Passes four status entries.
                this.SetStatusText(this.CurrentViewKind, new[] {
                    Strings.Lookup(""),
                    Strings.Lookup(""),
                    Strings.Lookup(""),
                    Strings.Lookup("")
                                                        });
                break;
            // Disables sidePanel2, sidePanel3 and optionsPanel but leaves sidePanel1 enabled from
            // the baseline. That split is what sets this case apart from Qf_dc1999 and Mc2012,
            // which disable all three side panels.
            case ItemKind.Cgs2007:
                ((DevComponents.DotNetBar.BaseItem)this.viewButton1).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.viewButton2).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.viewButton3).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.layoutButton).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.optionButton12).Enabled = ((DevComponents.DotNetBar.BaseItem)this.optionButton12).Visible = true;
                ((DevComponents.DotNetBar.BaseItem)this.optionButton10).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.optionButton11).Enabled = ((DevComponents.DotNetBar.BaseItem)this.optionButton11).Visible = true;
                ((DevComponents.DotNetBar.BaseItem)this.optionButton1).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.optionButton3).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.sizeMenu).Enabled = true;
                ((System.Windows.Forms.Control)this.sidePanel3).Enabled = false;
                ((System.Windows.Forms.Control)this.sidePanel2).Enabled = false;
                ((System.Windows.Forms.Control)this.optionsPanel).Enabled = false;
                ((DevComponents.DotNetBar.BaseItem)this.commonButton3).Enabled = false;
                // Passes six status entries.
                this.SetStatusText(this.CurrentViewKind, new[] {
                    Strings.Lookup(""),
                    Strings.Lookup(""),
                    Strings.Lookup(""),
                    Strings.Lookup(""),
                    Strings.Lookup(""),
                    Strings.Lookup("")
                                                        });
                break;
            // Enables the same command buttons as Cgs2007 except optionButton11, which is neither
            // enabled nor made visible here. It disables the same panels and commonButton3.
            case ItemKind.Ubw1998:
                ((DevComponents.DotNetBar.BaseItem)this.viewButton1).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.viewButton2).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.viewButton3).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.optionButton12).Enabled = ((DevComponents.DotNetBar.BaseItem)this.optionButton12).Visible = true;
                ((DevComponents.DotNetBar.BaseItem)this.optionButton10).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.sizeMenu).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.layoutButton).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.optionButton1).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.optionButton3).Enabled = true;
                ((System.Windows.Forms.Control)this.sidePanel3).Enabled = false;
                ((System.Windows.Forms.Control)this.sidePanel2).Enabled = false;
                ((System.Windows.Forms.Control)this.optionsPanel).Enabled = false;
                ((DevComponents.DotNetBar.BaseItem)this.commonButton3).Enabled = false;
                // Passes seven status entries, the largest count together with the MarIS case.
                this.SetStatusText(this.CurrentViewKind, new[] {
                    Strings.Lookup(""),
                    Strings.Lookup(""),
                    Strings.Lookup(""),
                    Strings.Lookup(""),
                    Strings.Lookup(""),
                    Strings.Lookup(""),
                    Strings.Lookup("")
                                                        });
                break;
            // This is the only case that enables optionButton18. It disables sidePanel2,
            // sidePanel3 and optionsPanel like Cgs2007, but it leaves commonButton3 enabled from
            // the baseline. It does not show extraGroup.
            case ItemKind.MarIS:
                ((DevComponents.DotNetBar.BaseItem)this.viewButton1).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.viewButton2).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.viewButton3).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.layoutButton).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.optionButton4).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.optionButton13).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.optionButton1).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.optionButton12).Enabled = ((DevComponents.DotNetBar.BaseItem)this.optionButton12).Visible = true;
                ((DevComponents.DotNetBar.BaseItem)this.optionButton10).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.optionButton18).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.optionButton3).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.sizeMenu).Enabled = true;
                ((DevComponents.DotNetBar.BaseItem)this.optionButton11).Enabled = ((DevComponents.DotNetBar.BaseItem)this.optionButton11).Visible = true;
                ((System.Windows.Forms.Control)this.sidePanel3).Enabled = false;
                ((System.Windows.Forms.Control)this.sidePanel2).Enabled = false;
                ((System.Windows.Forms.Control)this.optionsPanel).Enabled = false;
                // Passes seven status entries.
                this.SetStatusText(this.CurrentViewKind, new[] {
                    Strings.Lookup(""),
                    Strings.Lookup(""),
                    Strings.Lookup(""),
                    Strings.Lookup(""),
                    Strings.Lookup(""),
                    Strings.Lookup(""),
                    Strings.Lookup("")
                                                        });
                // Leaves the switch for the final layout step.
                break;
        }
        // Runs after every case and also for kinds with no case, once all Enabled and Visible
        // changes are made. Calling it earlier would act on item state that the switch is still
        // about to change.
        this.NudgeRibbonWidths();
    }
}
