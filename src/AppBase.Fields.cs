using System;
using System.Drawing;

public abstract partial class AppBase : IHasServiceHost
{
    private static AppBase pbv;

    private SettingsProvider pbx;

    private Icon pby = LoadAppIcon();

    private string pbz;

    private string pca;

    private bool pcb;

    private string pcc;

    private int? pce;

    private ShutdownHandler pcf;

    private AppTheme pcg;

    private static Icon LoadAppIcon()
    {
        try
        {
            return Icon.ExtractAssociatedIcon(Environment.ProcessPath ?? System.Windows.Forms.Application.ExecutablePath);
        }
        catch (Exception)
        {
            return null;
        }
    }
}
