using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Infragistics.Win.UltraWinEditors;
using Image = System.Drawing.Image;
using ComboBoxItem = DevComponents.DotNetBar.ComboBoxItem;
using Panel = System.Windows.Forms.Panel;

internal partial class IconPickerForm
{
    // state: search history, the item under the context menu, the selection (ids and their Id2), search position
    private List<string> gcx;
    private int gcz;
    private List<int> gda;
    private List<int> gdb;
    private ButtonItem gdc;
    private int gdi;

    // images the item thumbnails are drawn with (loaded once)
    private static Image gdd;
    private static Image gde;
    private static Image gdf;
    private static Image gdg;
    private static Image gdh;

    private IContainer gdj;
    private ImageList gdk;
    private Panel gdl;
    private SuperTooltip gdp;
    private UltraComboEditor gdq;

    // tool bar: new/pick, view and sort menus, search box
    private Bar gdr;
    private ItemContainer gdm;
    private ButtonItem gdn;
    private ButtonItem gew;
    private ItemContainer gdo;
    private ButtonItem gdt;
    private ButtonItem gdv;
    private ButtonItem gdw;
    private ButtonItem ger;
    private ButtonItem gdu;
    private LabelItem gdx;
    private ButtonItem gdy;
    private ButtonItem gdz;
    private ButtonItem gea;
    private LabelItem geb;
    private ButtonItem gec;
    private ButtonItem ged;
    private ComboBoxItem gex;
    private ControlContainerItem gey;

    // the item panel and its caption
    private ItemPanel gds;
    private LabelX gev;

    // context menu bar: select, edit, default, delete, category, flag, icons, image
    private Bar ges;
    private ButtonItem gee;
    private LabelItem gef;
    private ButtonItem geg;
    private ButtonItem geh;
    private ButtonItem geu;
    private LabelItem gei;
    private ButtonItem gej;
    private ButtonItem gek;
    private ButtonItem gel;
    private ButtonItem gem;
    private LabelItem gen;
    private ItemContainer geo;
    private ButtonItem gep;
    private ButtonItem geq;
}
