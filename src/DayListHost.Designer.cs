using System;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Keyboard;

internal partial class DayListHost : TooltipHostForm
{
    private void HandlTabMainOpen(object sender, EventArgs e)
    {
        this.navButton1.Checked = true;
        this.tabControl.SelectedTab = this.tabControl.Tabs[0];

    }

    private void HandltabHitsWeekReportOpen(object sender, EventArgs e)
    {
        this.navButton2.Checked = true;
        this.tabControl.SelectedTab = this.tabControl.Tabs[1];

    }

    private void HandlTabHitmodelReportOpen(object sender, EventArgs e)
    {
        this.navButton3.Checked = true;
        this.tabControl.SelectedTab = this.tabControl.Tabs[2];
    }

    private void HandlTabDeftypeReportOpen(object sender, EventArgs e)
    {
        this.navButton4.Checked = true;
        this.tabControl.SelectedTab = this.tabControl.Tabs[3];
    }

    private void HandlTabHitSiteReportOpen(object sender, EventArgs e)
    {
        this.navButton5.Checked = true;
        this.tabControl.SelectedTab = this.tabControl.Tabs[4];
    }

    private void HandlTabHitoPlaceReportOpen(object sender, EventArgs e)
    {
        this.navButton6.Checked = true;
        this.tabControl.SelectedTab = this.tabControl.Tabs[5];
    }

    private void HandlTabWarehouseHitReportOpen(object sender, EventArgs e)
    {
        this.navButton7.Checked = true;
        this.tabControl.SelectedTab = this.tabControl.Tabs[6];
    }
    private void HandlExitApplication(object sender, EventArgs e)
    {
        DateRangeDialog.exportUiWindow(true, this);
    }
    private void HandlTabDefectRateReportOpen(object sender, EventArgs e)
    {
        this.navButton9.Checked = true;
        this.tabControl.SelectedTab = this.tabControl.Tabs[8];
    }

    private void HandlTabDefectQtyReportOpen(object sender, EventArgs e)
    {
        if (!Guard<bool>.Resolve(AccessChecker.Check(ProductCatalog.ProductDefinitions.FinalSetting, Priority.High, default(AccessOptions), null)))
        {
            return;
        }
        this.navButton10.Checked = true;
        this.tabControl.SelectedTab = this.tabControl.Tabs[9];
    }
    private void DeploymentDisable(object sender, EventArgs e)
    {
        Handl_DisablePlugins();
    }

    private void DeploymentEnable(object sender, EventArgs e)
    {
        Handl_ReloadTablogins();
        Handl_DisablePlugins();
    }

    private void HandlModePrimaryToggle(object sender, EventArgs e)
    {
        this.page9Button1.Checked = !this.page9Button1.Checked;
        this.page9Button2.Checked = !this.page9Button1.Checked;
    }

    private void HandlModeSecondaryToggle(object sender, EventArgs e)
    {
        this.page9Button2.Checked = !this.page9Button2.Checked;
        this.page9Button1.Checked = !this.page9Button2.Checked;
    }

    private void HandlShowTutorTips(object sender, EventArgs e)
    {
        TutorTipGroup.ShowNext();
    }

    protected override void Dispose(bool disposing)
    {
        try
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
        }
        finally
        {
            base.Dispose(disposing);
        }
    }
}
