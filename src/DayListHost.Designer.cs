using System;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Keyboard;

internal partial class DayListHost : TooltipHostForm
{
    private void HandlTabMainOpen(object sender, EventArgs e)
    {
        this.tablistTempaneMain.Checked = true;
        this.tb_dataList.SelectedTab = this.tb_dataList.Tabs[0];

    }

    private void HandltabHitsWeekReportOpen(object sender, EventArgs e)
    {
        this.tabit_Weekreports.Checked = true;
        this.tb_dataList.SelectedTab = this.tb_dataList.Tabs[1];

    }

    private void HandlTabHitmodelReportOpen(object sender, EventArgs e)
    {
        this.tabitem_Model.Checked = true;
        this.tb_dataList.SelectedTab = this.tb_dataList.Tabs[2];
    }

    private void HandlTabDeftypeReportOpen(object sender, EventArgs e)
    {
        this.tabitem_Deftype.Checked = true;
        this.tb_dataList.SelectedTab = this.tb_dataList.Tabs[3];
    }

    private void HandlTabHitSiteReportOpen(object sender, EventArgs e)
    {
        this.tabitem_HitSite.Checked = true;
        this.tb_dataList.SelectedTab = this.tb_dataList.Tabs[4];
    }

    private void HandlTabHitoPlaceReportOpen(object sender, EventArgs e)
    {
        this.tabit_HitPlace.Checked = true;
        this.tb_dataList.SelectedTab = this.tb_dataList.Tabs[5];
    }

    private void HandlTabWarehouseHitReportOpen(object sender, EventArgs e)
    {
        this.tabit_WarehouseHit.Checked = true;
        this.tb_dataList.SelectedTab = this.tb_dataList.Tabs[6];
    }
    private void HandlExitApplication(object sender, EventArgs e)
    {
        DateRangeDialog.exportUiWindow(true, this);
    }
    private void HandlTabDefectRateReportOpen(object sender, EventArgs e)
    {
        this.tabit_defectrate.Checked = true;
        this.tb_dataList.SelectedTab = this.tb_dataList.Tabs[8];
    }

    private void HandlTabDefectQtyReportOpen(object sender, EventArgs e)
    {
        if (!Guard<bool>.Resolve(AccessChecker.Check(ProductCatalog.ProductDefinitions.FinalSetting, Priority.High, default(AccessOptions), null)))
        {
            return;
        }
        this.tabit_defectqty.Checked = true;
        this.tb_dataList.SelectedTab = this.tb_dataList.Tabs[9];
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
        this.btn_ModePrimary.Checked = !this.btn_ModePrimary.Checked;
        this.btn_ModeSecondary.Checked = !this.btn_ModePrimary.Checked;
    }

    private void HandlModeSecondaryToggle(object sender, EventArgs e)
    {
        this.btn_ModeSecondary.Checked = !this.btn_ModeSecondary.Checked;
        this.btn_ModePrimary.Checked = !this.btn_ModeSecondary.Checked;
    }

    private void HandlShowTutorTips(object sender, EventArgs e)
    {
        TutorTipGroup.ShowTips();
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
