using System.Collections.Generic;
using System.Data;
using System.Drawing;
using DevComponents.DotNetBar;
using Janus.Windows.GridEX;
using ComboBoxItem = DevComponents.DotNetBar.ComboBoxItem;
using Image = System.Drawing.Image;

internal abstract partial class ProfileGridPanel
{
    private static bool iconsLoaded;
    internal static Dictionary<FlagSet, Image> smallIcons;
    internal static Dictionary<FlagSet, Image> largeIcons;
    protected bool suspendRefresh;
    protected int selectedProfileId;
    protected int[] selectedEntryIds;
    protected DataTable dataTable;
    private ComboBoxItem profileCombo;
    private SuperTooltip tooltip;
    private Bar ribbonBar;
    private GridEXPrintDocument printDocument;
    private bool jdi; // more profiles than the edition shows: ShowProfileLimitTooltip tells once

    /// <summary>The empty table of the grid, with a column per profile value.</summary>
    protected abstract DataTable CreateTable();

    /// <summary>Fills the table's rows for the session.</summary>
    protected abstract void FillRows();

    /// <summary>Sets the grid's columns once the table is bound.</summary>
    protected abstract void ConfigureColumns();
}
