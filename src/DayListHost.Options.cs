using System;
using System.Windows.Forms;

internal partial class DayListHost
{
    internal DayListHost()
    {
        InitializeComponent();
    }

    /// <summary>Opens the dialog on page <paramref name="page"/> (0-based, as the navigation buttons count them); -1 keeps the first page.</summary>
    internal void SelectEntry(int page)
    {
        if (page < 0 || page >= tabControl.Tabs.Count || page >= navigationPanel.Items.Count)
        {
            return;
        }
        ((DevComponents.DotNetBar.ButtonItem)navigationPanel.Items[page]).Checked = true;
        tabControl.SelectedTab = tabControl.Tabs[page];
    }

    private void navButton8_Click(object sender, EventArgs e)
    {
        this.navButton8.Checked = true;
        this.tabControl.SelectedTab = this.tabControl.Tabs[7];
    }

    /// <summary>Keeps the settings as they are and closes.</summary>
    private void cancelButton_Click(object sender, EventArgs e)
    {
        this.DialogResult = DialogResult.Cancel;
        this.Close();
    }

    /// <summary>Saves the settings and closes.</summary>
    private void okButton_Click(object sender, EventArgs e)
    {
        AppSettings2.AppSettings.Save(this);
        this.DialogResult = DialogResult.OK;
        this.Close();
    }

    /// <summary>The links on pages 3 and 7 open the help, as the other help links of the program do.</summary>
    private void page3Link_Click(object sender, EventArgs e) => DateTimeHelper.OpenHelpForForm(this);

    private void page7Link_Click(object sender, EventArgs e) => DateTimeHelper.OpenHelpForForm(this);

    /// <summary>Called by DeploymentDisable/DeploymentEnable, which no control is wired to; the program has no plug-in
    /// host whose plug-ins these could unload or reload, so they do nothing.</summary>
    private void Handl_DisablePlugins()
    {
    }

    private void Handl_ReloadTablogins()
    {
    }
}
