using System;
using System.Drawing;

public abstract partial class AppBase : aab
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

    private adv pcg;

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
