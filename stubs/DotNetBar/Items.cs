// Stand-in for the DevComponents DotNetBar items (BaseItem, ButtonItem, LabelItem, ItemContainer, DockContainerItem, RibbonTabItem, RibbonTabItemGroup, ...): each item shows as a WinForms ToolStrip item.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>The sub-items of an item or the items of an item control (a CollectionBase, as callers cast it); tells its owner when it changes.</summary>
    public class SubItemsCollection : CollectionBase, IEnumerable<BaseItem>
    {
        private readonly Action changed;
        private readonly BaseItem parent;
        internal SubItemsCollection(BaseItem parent, Action changed) { this.parent = parent; this.changed = changed; }
        public BaseItem this[int index] { get => (BaseItem)List[index]; set => List[index] = value; }
        public int Add(BaseItem item) => List.Add(item);
        public void AddRange(BaseItem[] items) { foreach (var i in items) InnerList.Add(Attach(i)); changed?.Invoke(); }
        public void Insert(int index, BaseItem item) => List.Insert(index, item);
        public void Remove(BaseItem item) => List.Remove(item);
        public int IndexOf(BaseItem item) => List.IndexOf(item);
        public bool Contains(BaseItem item) => List.Contains(item);
        public new IEnumerator<BaseItem> GetEnumerator() { foreach (BaseItem item in InnerList) yield return item; }
        private BaseItem Attach(BaseItem item) { if (item != null) { item.Parent = parent; item.Collection = this; } return item; }
        protected override void OnInsert(int index, object value) => Attach((BaseItem)value);
        protected override void OnSet(int index, object oldValue, object newValue) => Attach((BaseItem)newValue);
        protected override void OnInsertComplete(int index, object value) => changed?.Invoke();
        protected override void OnSetComplete(int index, object oldValue, object newValue) => changed?.Invoke();
        protected override void OnRemoveComplete(int index, object value) => changed?.Invoke();
        protected override void OnClearComplete() => changed?.Invoke();
    }

    /// <summary>
    /// The library paints its items itself inside its bar and ribbon controls; in this stub,
    /// GetView builds a WinForms ToolStripItem for each item instead, so sizes, bounds and look
    /// follow ToolStrip layout.
    /// </summary>
    public class BaseItem : Component
    {
        private string text = string.Empty, tooltip = string.Empty;
        private bool enabled = true, visible = true;
        private Image image;
        internal ToolStripItem view;
        internal bool viewInMenu;

        public BaseItem() { SubItems = new SubItemsCollection(this, OnSubItemsChanged); }

        public string Name { get; set; } = string.Empty;
        public object Tag { get; set; }
        public bool BeginGroup { get; set; }
        public bool ThemeAware { get; set; }
        public bool Stretch { get; set; }
        public bool GlobalItem { get; set; }
        public BaseItem Parent { get; internal set; }
        internal SubItemsCollection Collection { get; set; }
        internal ItemControl HostControl { get; set; }
        public SubItemsCollection SubItems { get; }
        public string Text { get => text; set { text = value ?? string.Empty; UpdateView(); } }
        public string Tooltip { get => tooltip; set { tooltip = value ?? string.Empty; UpdateView(); } }
        public bool Enabled { get => enabled; set { enabled = value; UpdateView(); } }
        public bool Visible { get => visible; set { visible = value; UpdateView(); } }
        public Image Image { get => image; set { image = value; UpdateView(); } }
        public Rectangle DisplayRectangle => view?.Bounds ?? Rectangle.Empty;
        private Size size;
        public Size Size
        {
            get => view?.Size ?? size;
            set { size = value; UpdateView(); }
        }

        public event EventHandler Click;
        public event EventHandler DoubleClick;
        public event EventHandler MouseEnter;
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseMove;
        public event EventHandler MouseLeave;

        public void Focus() => view?.Select();
        public void RaiseClick() => OnClick();

        protected virtual void OnClick() => Click?.Invoke(this, EventArgs.Empty);
        protected virtual void OnSubItemsChanged() { view = null; ItemHost.Refresh(this); }

        /// <summary>The ToolStrip item that shows this item (inMenu: in a drop-down).</summary>
        internal virtual ToolStripItem GetView(bool inMenu)
        {
            if (view == null || viewInMenu != inMenu)
            {
                view = CreateView(inMenu);
                viewInMenu = inMenu;
                view.Click += (s, e) => OnClick();
                view.DoubleClickEnabled = true;
                view.DoubleClick += (s, e) => DoubleClick?.Invoke(this, e);
                view.MouseEnter += (s, e) => MouseEnter?.Invoke(this, e);
                view.MouseDown += (s, e) => MouseDown?.Invoke(this, e);
                view.MouseMove += (s, e) => MouseMove?.Invoke(this, e);
                view.MouseLeave += (s, e) => MouseLeave?.Invoke(this, e);
                view.Tag = this;
            }
            UpdateView();
            return view;
        }

        protected virtual ToolStripItem CreateView(bool inMenu) => new ToolStripLabel();

        protected virtual void UpdateView()
        {
            if (view == null) return;
            view.Name = Name;
            view.Text = text;
            view.ToolTipText = tooltip;
            view.Enabled = enabled;
            view.Visible = visible;
            view.Image = image;
            if (!size.IsEmpty) { view.AutoSize = false; view.Size = size; }
        }

        internal ToolStripItem CurrentView => view;
    }

    public class PopupItem : BaseItem
    {
        private ContextMenuStrip popup;
        public int PopupWidth { get; set; }
        public event EventHandler<PopupOpenEventArgs> PopupOpen;
        public event EventHandler PopupClose;

        /// <summary>Shows the sub-items as a drop-down menu at a screen point.</summary>
        public void Popup(Point screenPoint)
        {
            ClosePopup();
            var args = new PopupOpenEventArgs();
            PopupOpen?.Invoke(this, args);
            if (args.Cancel) return;
            var menu = popup = new ContextMenuStrip();
            if (PopupWidth > 0) menu.MinimumSize = new Size(PopupWidth, 0);
            foreach (var item in SubItems) ItemHost.AddTo(menu.Items, item, true);
            menu.Closed += (s, e) =>
            {
                if (popup == menu) popup = null;
                PopupClose?.Invoke(this, EventArgs.Empty);
                menu.BeginInvoke(new Action(() => { menu.Items.Clear(); menu.Dispose(); }));
            };
            menu.Show(screenPoint);
        }

        /// <summary>Shows the sub-items as a context menu at a screen point.</summary>
        public void PopupMenu(Point screenPoint) => Popup(screenPoint);

        /// <summary>Closes the drop-down of this item.</summary>
        public void ClosePopup()
        {
            popup?.Close();
            if (view is ToolStripDropDownItem d && d.DropDown.Visible) d.HideDropDown();
        }

        internal void RaisePopupOpen(PopupOpenEventArgs e) => PopupOpen?.Invoke(this, e);

        protected override ToolStripItem CreateView(bool inMenu)
        {
            var item = new ToolStripMenuItem();
            item.DropDownOpening += (s, e) =>
            {
                var args = new PopupOpenEventArgs();
                // Cancel set by a handler is not checked on this path, so the drop-down still
                // opens. Popup above and the library both stop the popup when Cancel is set.
                PopupOpen?.Invoke(this, args);
                ItemHost.Fill(item.DropDownItems, SubItems, true);
            };
            item.DropDownClosed += (s, e) => PopupClose?.Invoke(this, EventArgs.Empty);
            return item;
        }
    }

    public class ButtonItem : PopupItem
    {
        private bool isChecked;

        public ButtonItem() { }
        public ButtonItem(string name) { Name = name; }
        public ButtonItem(string name, string text) { Name = name; Text = text; }

        public bool Checked
        {
            get => isChecked;
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                if (value && !string.IsNullOrEmpty(OptionGroup) && Collection != null)
                    foreach (var other in Collection.OfType<ButtonItem>())
                        if (other != this && other.OptionGroup == OptionGroup) other.Checked = false;
                UpdateView();
                OnCheckedChanged();
            }
        }

        internal virtual void OnCheckedChanged() { }
        public bool AutoCheckOnClick { get; set; }
        public bool AutoExpandOnClick { get; set; }
        /// <summary>Whether the mouse is over the drop-down arrow part of the item.</summary>
        public bool IsMouseOverExpand
        {
            get
            {
                if (!(view is ToolStripDropDownItem item) || item.Owner == null || SubItems.Count == 0) return false;
                Point p = item.Owner.PointToClient(Control.MousePosition);
                return item.Bounds.Contains(p) && p.X >= item.Bounds.Right - 12;
            }
        }
        public string OptionGroup { get; set; } = string.Empty;
        public eButtonStyle ButtonStyle { get; set; }
        /// <summary>
        /// Only Top changes the layout here. Left, Right and Bottom all put the image before the
        /// text, whereas the library places the image on the chosen side.
        /// </summary>
        public eImagePosition ImagePosition { get; set; }
        public int ImagePaddingHorizontal { get; set; }
        public Command Command { get; set; }
        public List<eShortcut> Shortcuts { get; } = new List<eShortcut>();

        protected override void OnClick()
        {
            if (AutoCheckOnClick) Checked = string.IsNullOrEmpty(OptionGroup) ? !Checked : true;
            base.OnClick();
            Command?.Execute(this);
        }

        protected override ToolStripItem CreateView(bool inMenu)
        {
            if (inMenu || SubItems.Count > 0) return base.CreateView(inMenu);
            return new ToolStripButton();
        }

        protected override void UpdateView()
        {
            base.UpdateView();
            if (view is ToolStripButton b) b.Checked = isChecked;
            if (view is ToolStripMenuItem m)
            {
                m.Checked = isChecked;
                m.ShortcutKeys = Shortcuts.Aggregate(Keys.None, (k, s) => k != Keys.None ? k : s switch
                {
                    eShortcut.CtrlC => Keys.Control | Keys.C,
                    eShortcut.CtrlO => Keys.Control | Keys.O,
                    eShortcut.CtrlS => Keys.Control | Keys.S,
                    eShortcut.CtrlV => Keys.Control | Keys.V,
                    _ => Keys.None
                });
            }
            if (view != null)
                view.TextImageRelation = ImagePosition == eImagePosition.Top ? TextImageRelation.ImageAboveText : TextImageRelation.ImageBeforeText;
        }
    }

    public class LabelItem : BaseItem
    {
        /// <summary>
        /// This setting is only stored: the text goes to the ToolStrip item as plain text, so
        /// markup tags show as written, while the library parses its text-markup when this is true.
        /// </summary>
        public bool EnableMarkup { get; set; } = true;
        public Color BackColor { get; set; } = Color.Empty;
        public Color ForeColor { get; set; } = Color.Empty;
        /// <summary>
        /// BorderType, BorderSide and SingleLineColor are stored but never drawn here, while the
        /// library paints a border on the chosen sides.
        /// </summary>
        public eBorderType BorderType { get; set; }
        public eBorderSide BorderSide { get; set; }
        public Color SingleLineColor { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public int PaddingTop { get; set; }
        public int PaddingBottom { get; set; }
        public int PaddingLeft { get; set; }
        public int PaddingRight { get; set; }
        public Font Font { get; set; }
        public eItemAlignment ItemAlignment { get; set; }
        public StringAlignment TextAlignment { get; set; }

        protected override void UpdateView()
        {
            base.UpdateView();
            if (view == null) return;
            if (!BackColor.IsEmpty) view.BackColor = BackColor;
            if (!ForeColor.IsEmpty) view.ForeColor = ForeColor;
            if (Font != null) view.Font = Font;
            view.Padding = new Padding(PaddingLeft, PaddingTop, PaddingRight, PaddingBottom);
            if (Width > 0 || Height > 0) { view.AutoSize = false; view.Size = new Size(Width > 0 ? Width : view.Width, Height > 0 ? Height : view.Height); }
            view.Alignment = ItemAlignment == eItemAlignment.Far ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left;
        }
    }

    public class TextBoxItem : BaseItem
    {
        public int TextBoxWidth { get; set; } = 64;
        public string WatermarkText { get; set; } = string.Empty;
        /// <summary>
        /// WatermarkColor is not applied, so the placeholder keeps the TextBox's own colour, while
        /// the library draws the watermark in this colour.
        /// </summary>
        public Color WatermarkColor { get; set; }
        public event EventHandler TextChanged;

        protected override ToolStripItem CreateView(bool inMenu)
        {
            var box = new ToolStripTextBox();
            box.TextChanged += (s, e) => { if (box.Text != Text) { Text = box.Text; TextChanged?.Invoke(this, e); } };
            return box;
        }

        protected override void UpdateView()
        {
            base.UpdateView();
            if (view is ToolStripTextBox box) { box.Width = TextBoxWidth; box.TextBox.PlaceholderText = WatermarkText; }
        }
    }

    /// <summary>Groups items; in a bar its sub-items show in its place.</summary>
    public class ItemContainer : BaseItem
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public ElementStyle TitleStyle { get; } = new ElementStyle();
        public int ItemSpacing { get; set; }
        /// <summary>
        /// LayoutOrientation, ItemSpacing, MultiLine and ResizeItemsToFit are only stored.
        /// ItemHost.AddTo puts the sub-items straight into the parent strip, while the library lays
        /// them out inside the container by these settings.
        /// </summary>
        public eOrientation LayoutOrientation { get; set; }
        public bool MultiLine { get; set; }
        public bool ResizeItemsToFit { get; set; }
    }

    public class ControlContainerItem : BaseItem
    {
        public Control Control { get; set; }
        public bool AllowItemResize { get; set; }
        public eMenuVisibility MenuVisibility { get; set; }
        protected override ToolStripItem CreateView(bool inMenu) => new ToolStripControlHost(Control ?? new Control());
    }

    public class ComboBoxItem : BaseItem
    {
        public int ComboWidth { get; set; } = 100;
        /// <summary>Text shown in front of the combo box.</summary>
        public string Caption { get; set; } = string.Empty;
        public ComboBoxStyle DropDownStyle { get => ComboBox.DropDownStyle; set => ComboBox.DropDownStyle = value; }
        public int ItemHeight { get => ComboBox.ItemHeight; set => ComboBox.ItemHeight = value; }
        public string WatermarkText { get; set; } = string.Empty;
        public int DropDownWidth { get; set; }
        public int DropDownHeight { get; set; }
        public ComboBox.ObjectCollection Items => ComboBox.Items;
        public int SelectedIndex { get => ComboBox.SelectedIndex; set => ComboBox.SelectedIndex = value; }
        public object SelectedItem { get => ComboBox.SelectedItem; set => ComboBox.SelectedItem = value; }
        public event EventHandler SelectedIndexChanged;
        private ToolStripComboBox host;
        internal ComboBox ComboBox => (host ??= CreateHost()).ComboBox;
        private ToolStripComboBox CreateHost()
        {
            var h = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            h.ComboBox.DisplayMember = "Text";
            h.SelectedIndexChanged += (s, e) => SelectedIndexChanged?.Invoke(this, e);
            return h;
        }
        protected override ToolStripItem CreateView(bool inMenu) { host ??= CreateHost(); return host; }
        protected override void UpdateView()
        {
            base.UpdateView();
            if (host == null) return;
            host.Width = ComboWidth;
            if (DropDownWidth > 0) host.DropDownWidth = DropDownWidth;
            if (DropDownHeight > 0) host.DropDownHeight = DropDownHeight;
        }
    }

    /// <summary>A tab of a document/dock bar; its Control is the page shown.</summary>
    public class DockContainerItem : BaseItem
    {
        public DockContainerItem() { }
        public DockContainerItem(string name, string text) { Name = name; Text = text; }
        private Control control;
        public Control Control
        {
            get => control;
            set { control = value; if (value is PanelDockContainer p) p.DockContainerItem = this; }
        }
        public int Id { get; } = System.Threading.Interlocked.Increment(ref lastId);
        private static int lastId;
    }

    /// <summary>A tab of the stand-in TabControl.</summary>
    public class TabItem : BaseItem
    {
        public TabItem() { }
        public TabItem(IContainer container) { container?.Add(this); }
        public Control AttachedControl { get; set; }
    }

    /// <summary>A tab of a SuperTabControl; AttachedControl is its page.</summary>
    public class SuperTabItem : BaseItem
    {
        private bool selected;
        public Control AttachedControl { get; set; }
        internal bool Selected { get => selected; set { selected = value; UpdateView(); } }
        protected override ToolStripItem CreateView(bool inMenu) => new ToolStripButton();
        protected override void UpdateView()
        {
            base.UpdateView();
            if (view is ToolStripButton b) b.Checked = selected;
        }
    }

    /// <summary>A gallery of items (shown in place in a bar), its groups and its popup items.</summary>
    public class GalleryContainer : ItemContainer
    {
        private readonly Dictionary<BaseItem, GalleryGroup> groups = new Dictionary<BaseItem, GalleryGroup>();
        public GalleryContainer() { PopupGalleryItems = new SubItemsCollection(this, () => ItemHost.Refresh(this)); }
        public List<GalleryGroup> GalleryGroups { get; } = new List<GalleryGroup>();
        public SubItemsCollection PopupGalleryItems { get; }
        /// <summary>
        /// Groups are only stored here; no group header is shown and GalleryGroups is not read,
        /// while the library shows items under their group titles.
        /// </summary>
        public void SetGalleryGroup(BaseItem item, GalleryGroup group) { if (item != null) groups[item] = group; }
        /// <summary>Scrolls until the item shows, and selects it.</summary>
        public void EnsureVisible(BaseItem item)
        {
            for (int i = 0; i < SubItems.Count && item != null && !item.Visible; i++) ScrollUp();
            item?.Focus();
        }
        /// <summary>Hides the first shown item (while more remain).</summary>
        public void ScrollDown()
        {
            // Scrolling here toggles the items' own Visible property, which callers then see
            // through Visible, whereas the library scrolls the gallery view and leaves the items'
            // visibility unchanged.
            var shown = SubItems.Where(i => i.Visible).ToList();
            if (shown.Count > 1) shown[0].Visible = false;
        }
        /// <summary>Shows again the last item hidden by scrolling.</summary>
        public void ScrollUp()
        {
            var hidden = SubItems.TakeWhile(i => !i.Visible).LastOrDefault();
            if (hidden != null) hidden.Visible = true;
        }
        /// <summary>The bounds the shown items take in their bar.</summary>
        public new Rectangle DisplayRectangle
        {
            get
            {
                var views = SubItems.Select(i => i.CurrentView).Where(v => v != null && v.Visible).ToList();
                return views.Count == 0 ? Rectangle.Empty : views.Select(v => v.Bounds).Aggregate(Rectangle.Union);
            }
        }
    }

    /// <summary>A ribbon tab: checking it shows its Panel in the RibbonControl.</summary>
    public class RibbonTabItem : ButtonItem
    {
        public RibbonPanel Panel { get; set; }
        public eRibbonTabColor ColorTable { get; set; }
        internal RibbonControl Owner { get; set; }
        internal override void OnCheckedChanged() { if (Checked) Owner?.Select(this); }
        protected override void OnClick() { Checked = true; base.OnClick(); }
    }

    /// <summary>A group of ribbon tabs under one title; the title shows as the tabs' tooltip.</summary>
    public class RibbonTabItemGroup : Component
    {
        private string groupTitle = string.Empty;
        public string Name { get; set; } = string.Empty;
        public List<RibbonTabItem> Tabs { get; } = new List<RibbonTabItem>();
        public string GroupTitle
        {
            get => groupTitle;
            // The title becomes each tab's tooltip, and only for tabs already in Tabs when it is
            // set. The library draws the group title above its tabs instead.
            set { groupTitle = value ?? string.Empty; foreach (var tab in Tabs) tab.Tooltip = groupTitle; }
        }
    }

    public class GalleryGroup : Component
    {
        public string Name { get; set; } = string.Empty;
        public string Text { get; set; } = string.Empty;
        public int DisplayOrder { get; set; }
    }

    /// <summary>A command shared by buttons and task dialogs; Executed runs when one of them is clicked.</summary>
    public class Command : Component
    {
        public Command() { }
        public Command(EventHandler executed) { Executed += executed; }
        public string Name { get; set; } = string.Empty;
        public string Text { get; set; } = string.Empty;
        public Image Image { get; set; }
        public event EventHandler Executed;
        public void Execute(object sender = null) => Executed?.Invoke(sender ?? this, EventArgs.Empty);
    }

    public class PopupOpenEventArgs : EventArgs
    {
        public bool Cancel { get; set; }
    }

    /// <summary>Puts items into ToolStrip item collections and refreshes the strips that show them.</summary>
    internal static class ItemHost
    {
        internal static void Fill(ToolStripItemCollection target, IEnumerable<BaseItem> items, bool inMenu)
        {
            target.Clear();
            foreach (var item in items.ToList()) AddTo(target, item, inMenu);
        }

        internal static void AddTo(ToolStripItemCollection target, BaseItem item, bool inMenu)
        {
            if (item.BeginGroup && target.Count > 0) target.Add(new ToolStripSeparator());
            if (item is ItemContainer container)
            {
                if (!container.Visible) return;
                foreach (var sub in container.SubItems.ToList()) AddTo(target, sub, inMenu);
                if (container is GalleryContainer gallery)
                    foreach (var sub in gallery.PopupGalleryItems.ToList()) AddTo(target, sub, inMenu);
                return;
            }
            if (item is DockContainerItem) return;
            if (item is ComboBoxItem combo && !string.IsNullOrEmpty(combo.Caption)) target.Add(new ToolStripLabel(combo.Caption));
            var view = item.GetView(inMenu);
            target.Add(view);
            if (view is ToolStripMenuItem menu && item.SubItems.Count > 0)
                Fill(menu.DropDownItems, item.SubItems, true);
        }

        /// <summary>Rebuilds the control that shows the item.</summary>
        internal static void Refresh(BaseItem item)
        {
            for (var i = item; i != null; i = i.Parent)
                if (i.HostControl != null) { i.HostControl.RecalcLayout(); return; }
        }
    }
}
