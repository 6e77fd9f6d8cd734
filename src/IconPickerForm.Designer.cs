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
    private List<string> searchHistory;
    private int contextItemId;
    private List<int> gda;
    private List<int> gdb;
    private ButtonItem contextItemButton;
    private int searchPosition;

    // images the item thumbnails are drawn with (loaded once)
    private static Image frameImage;
    private static Image placeholderImage;
    private static Image firstCategoryImage;
    private static Image otherCategoryImage;
    private static Image flagImage;

    private IContainer components;
    private ImageList imageList;
    private Panel contentPanel;
    private SuperTooltip superTooltip;
    private UltraComboEditor searchBox;

    // tool bar: new/pick, view and sort menus, search box
    private Bar toolBar;
    private ItemContainer newPickContainer;
    private ButtonItem newButton;
    private ButtonItem pickButton;
    private ItemContainer viewSortContainer;
    private ButtonItem viewMenuButton;
    private ButtonItem groupByCategoryButton;
    private ButtonItem groupByZodiacSignButton;
    private ButtonItem groupByTypeButton;
    private ButtonItem sortMenuButton;
    private LabelItem sortByLabel;
    private ButtonItem sortByTitleButton;
    private ButtonItem sortByKeyButton;
    private ButtonItem sortByDateButton;
    private LabelItem sortOrderLabel;
    private ButtonItem ascendingButton;
    private ButtonItem descendingButton;
    private ComboBoxItem gex;
    private ControlContainerItem searchBoxHostItem;

    // the item panel and its caption
    private ItemPanel itemPanel;
    private LabelX captionLabel;

    // context menu bar: select, edit, default, delete, category, flag, icons, image
    private Bar contextMenuBar;
    private ButtonItem itemContextMenu;
    private LabelItem gef;
    private ButtonItem selectMenuItem;
    private ButtonItem editMenuItem;
    private ButtonItem setDefaultMenuItem;
    private LabelItem gei;
    private ButtonItem deleteMenuItem;
    private ButtonItem categoryMenuItem;
    private ButtonItem newCategoryMenuItem;
    private ButtonItem flagMenuItem;
    private LabelItem imageSectionLabel;
    private ItemContainer iconGalleryContainer;
    private ButtonItem loadImageMenuItem;
    private ButtonItem clearImageMenuItem;
}
