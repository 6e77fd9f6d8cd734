// Stand-in for the DevComponents DotNetBar controls (ItemControl, Bar, RibbonBar, ItemPanel, ButtonX, LabelX, PanelEx, ExpandablePanel, TabControl, PanelDockContainer, DotNetBarManager, Office2007RibbonForm), built on WinForms controls.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>A control that shows BaseItems on a ToolStrip.</summary>
    public class ItemControl : Control, ISupportInitialize
    {
        private readonly ToolStrip strip = new ToolStrip { Dock = DockStyle.Fill, GripStyle = ToolStripGripStyle.Hidden, CanOverflow = true };
        private int updating;
        public ItemControl()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            var root = new BaseItem { HostControl = this };
            Items = new SubItemsCollection(root, RecalcLayout);
            Controls.Add(strip);
            Height = 25;
        }

        public SubItemsCollection Items { get; }
        void ISupportInitialize.BeginInit() => SuspendLayout();
        void ISupportInitialize.EndInit() => ResumeLayout();
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public eOrientation LayoutOrientation
        {
            get => strip.LayoutStyle == ToolStripLayoutStyle.VerticalStackWithOverflow ? eOrientation.Vertical : eOrientation.Horizontal;
            set => strip.LayoutStyle = value == eOrientation.Vertical ? ToolStripLayoutStyle.VerticalStackWithOverflow : ToolStripLayoutStyle.HorizontalStackWithOverflow;
        }
        /// <summary>
        /// The key is only stored here; DotNetBar checks it for licensing, a check this stub does
        /// not make.
        /// </summary>
        public string LicenseKey { get; set; }
        /// <summary>
        /// Stored but unused in this stub; in DotNetBar it turns on anti-aliased text rendering of
        /// the items.
        /// </summary>
        public bool AntiAlias { get; set; }
        public bool ThemeAware { get; set; }
        public bool AutoScroll { get; set; }
        public bool ContainerControlProcessDialogKey { get; set; }
        public int ItemSpacing { get; set; }
        /// <summary>
        /// Stored only: the strip keeps its WinForms look whatever style is set, whereas DotNetBar
        /// redraws the items in the chosen style.
        /// </summary>
        public eDotNetBarStyle Style { get; set; }
        internal ToolStrip Strip => strip;

        /// <summary>Brings the item's view into sight and selects it.</summary>
        public void EnsureVisible(BaseItem item) => item?.CurrentView?.Select();

        public void BeginUpdate() => updating++;
        public void EndUpdate() { if (--updating <= 0) { updating = 0; RecalcLayout(); } }

        /// <summary>Rebuilds the strip from the items.</summary>
        public virtual void RecalcLayout()
        {
            if (updating > 0 || IsDisposed) return;
            strip.SuspendLayout();
            ItemHost.Fill(strip.Items, Items, false);
            strip.ResumeLayout(true);
        }

        protected override void OnBackColorChanged(EventArgs e) { base.OnBackColorChanged(e); strip.BackColor = BackColor; }

    }

    public class RibbonBar : ItemControl
    {
        public bool AutoOverflowEnabled { get; set; }
        public bool TitleVisible { get; set; } = true;
        public ElementStyle BackgroundMouseOverStyle { get; } = new ElementStyle();
        public ElementStyle TitleStyle { get; } = new ElementStyle();
        public ElementStyle TitleStyleMouseOver { get; } = new ElementStyle();
    }

    /// <summary>The page of a ribbon tab.</summary>
    public class RibbonPanel : Panel { }

    /// <summary>The ribbon: RibbonTabItems on a strip, the checked tab's panel below it.</summary>
    public class RibbonControl : ItemControl
    {
        public RibbonControl() { Strip.Dock = DockStyle.Top; Height = 120; }
        public RibbonPanel SelectedPanel { get; private set; }
        public bool TabGroupsVisible { get; set; }
        public List<RibbonTabItemGroup> TabGroups { get; } = new List<RibbonTabItemGroup>();
        private bool expanded = true;
        private int expandedHeight;
        /// <summary>Whether the panel of the checked tab shows under the tabs (collapsed: the tab strip only).</summary>
        public bool Expanded
        {
            get => expanded;
            set
            {
                if (expanded == value) return;
                expanded = value;
                if (SelectedPanel != null) SelectedPanel.Visible = value;
                if (!value) { expandedHeight = Height; Height = Strip.Height; }
                else if (expandedHeight > 0) Height = expandedHeight;
            }
        }
        /// <summary>The title of the form the ribbon is on.</summary>
        public string TitleText { get => FindForm()?.Text ?? string.Empty; set { var form = FindForm(); if (form != null) form.Text = value; } }

        public override void RecalcLayout()
        {
            foreach (var tab in Items.OfType<RibbonTabItem>()) tab.Owner = this;
            base.RecalcLayout();
            var current = Items.OfType<RibbonTabItem>().FirstOrDefault(t => t.Checked) ?? Items.OfType<RibbonTabItem>().FirstOrDefault();
            if (current != null && current.Panel != SelectedPanel) Select(current);
        }

        internal void Select(RibbonTabItem tab)
        {
            foreach (var other in Items.OfType<RibbonTabItem>())
                if (other != tab && other.Checked) other.Checked = false;
            foreach (var panel in Controls.OfType<RibbonPanel>()) panel.Visible = panel == tab.Panel;
            SelectedPanel = tab.Panel;
            if (tab.Panel != null)
            {
                if (tab.Panel.Parent != this) Controls.Add(tab.Panel);
                tab.Panel.Dock = DockStyle.Fill;
                tab.Panel.BringToFront();
            }
        }
    }

    /// <summary>Tabs (SuperTabItems) on a strip over their pages.</summary>
    public class SuperTabControl : Control
    {
        private readonly ItemControl strip = new ItemControl { Dock = DockStyle.Top };
        private int selectedIndex = -1;

        public SuperTabControl()
        {
            Controls.Add(strip);
            Size = new Size(200, 100);
        }

        public ItemControl TabStrip => strip;
        public SubItemsCollection Tabs => strip.Items;
        public event EventHandler SelectedTabChanged;

        /// <summary>Adds a tab with a new page.</summary>
        public SuperTabItem CreateTab(string text)
        {
            var panel = new Panel { Dock = DockStyle.Fill, Visible = false };
            var tab = new SuperTabItem { Text = text, AttachedControl = panel };
            tab.Click += (s, e) => SelectedTab = (BaseItem)s;
            Controls.Add(panel);
            panel.BringToFront();
            Tabs.Add(tab);
            if (selectedIndex < 0) SelectedTabIndex = 0;
            return tab;
        }

        public int SelectedTabIndex
        {
            get => selectedIndex;
            set
            {
                if (value < -1 || value >= Tabs.Count) return;
                selectedIndex = value;
                var tabs = Tabs.OfType<SuperTabItem>().ToList();
                foreach (var page in Controls.OfType<Control>().Where(c => c != strip))
                    if (!tabs.Any(t => t.AttachedControl == page)) page.Visible = false;
                for (int i = 0; i < Tabs.Count; i++)
                {
                    if (!(Tabs[i] is SuperTabItem tab)) continue;
                    tab.Selected = i == value;
                    if (tab.AttachedControl != null) { tab.AttachedControl.Visible = i == value; if (i == value) tab.AttachedControl.BringToFront(); }
                }
                SelectedTabChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public BaseItem SelectedTab
        {
            get => selectedIndex >= 0 && selectedIndex < Tabs.Count ? Tabs[selectedIndex] : null;
            set => SelectedTabIndex = value == null ? -1 : Tabs.IndexOf(value);
        }
    }

    public class ItemPanel : ItemControl { }

    /// <summary>A tool/status bar, or (LayoutType DockContainer) a document bar whose DockContainerItems show as tabs.</summary>
    public class Bar : ItemControl
    {
        private TabStrip tabs;

        public bool AlwaysDisplayDockTab { get; set; }
        public eBarType BarType { get; set; }
        /// <summary>
        /// These docking, tab-reordering and customizing flags are stored only, so no bar can be
        /// dragged, docked, undocked or customized by the user here, while DotNetBar allows each of
        /// these when its flag is true.
        /// </summary>
        public bool CanAutoHide { get; set; }
        public bool CanCustomize { get; set; }
        public bool CanDockBottom { get; set; }
        public bool CanDockDocument { get; set; }
        public bool CanDockLeft { get; set; }
        public bool CanDockRight { get; set; }
        public bool CanDockTab { get; set; }
        public bool CanDockTop { get; set; }
        public bool CanReorderTabs { get; set; }
        public bool CanUndock { get; set; }
        public ColorScheme ColorScheme { get; } = new ColorScheme();
        public eDockSide DockSide { get; set; }
        public eTabStripAlignment DockTabAlignment { get; set; }
        public eBorderType DockedBorderStyle { get; set; }
        /// <summary>
        /// Ignored in this stub; in DotNetBar it fades item highlights in and out.
        /// </summary>
        public bool FadeEffect { get; set; }
        public eGrabHandleStyle GrabHandleStyle { get; set; }
        public eLayoutType LayoutType { get; set; }
        public int PaddingBottom { get; set; }
        public int PaddingLeft { get; set; }
        public int PaddingRight { get; set; }
        public int PaddingTop { get; set; }
        public bool RoundCorners { get; set; }
        public Color SingleLineColor { get; set; }
        public bool Stretch { get; set; }
        /// <summary>The caption shown first on the bar.</summary>
        public LabelItem CaptionItem { get; } = new LabelItem();
        public int DockLine { get; set; }
        public bool SaveLayoutChanges { get; set; }
        public bool WrapItemsDock { get => Strip.LayoutStyle == ToolStripLayoutStyle.Flow; set => Strip.LayoutStyle = value ? ToolStripLayoutStyle.Flow : ToolStripLayoutStyle.HorizontalStackWithOverflow; }

        /// <summary>The dock item of the selected tab.</summary>
        public DockContainerItem ActiveTab => tabs?.SelectedTab?.Tag as DockContainerItem;

        /// <summary>The tabs of the dock items (null until the bar holds one).</summary>
        public TabStrip DockTabControl => tabs;

        public event DockTabChangeEventHandler DockTabChange;
        internal DotNetBarManager Manager { get; set; }

        private TabPage raisedTab;

        public int SelectedDockTab
        {
            get => tabs?.SelectedIndex ?? -1;
            set
            {
                if (tabs == null || value < 0 || value >= tabs.TabCount) return;
                tabs.SelectedIndex = value;
                RaiseDockTabChange();
            }
        }

        private void RaiseDockTabChange()
        {
            if (tabs.SelectedTab == raisedTab) return;
            raisedTab = tabs.SelectedTab;
            DockTabChange?.Invoke(this, new DockTabChangeEventArgs(raisedTab?.Tag as DockContainerItem));
        }

        public override void RecalcLayout()
        {
            var docks = Items.OfType<DockContainerItem>().ToList();
            if (docks.Count == 0 && tabs == null)
            {
                base.RecalcLayout();
                var caption = CaptionItem.GetView(false);
                if (!Strip.Items.Contains(caption)) Strip.Items.Insert(0, caption);
                return;
            }
            if (tabs == null)
            {
                tabs = new TabStrip { Dock = DockStyle.Fill };
                tabs.SelectedIndexChanged += (s, e) => RaiseDockTabChange();
                tabs.MouseUp += OnTabMouseUp;
                Controls.Add(tabs);
                tabs.BringToFront();
                Strip.Visible = false;
            }
            var pages = tabs.TabPages.Cast<TabPage>().ToList();
            foreach (var page in pages.Where(p => !docks.Contains(p.Tag)))
                tabs.TabPages.Remove(page);
            foreach (var item in docks)
            {
                var page = tabs.TabPages.Cast<TabPage>().FirstOrDefault(p => p.Tag == item);
                if (page == null)
                {
                    page = new TabPage { Tag = item };
                    tabs.TabPages.Add(page);
                }
                page.Text = item.Text;
                if (item.Control != null && item.Control.Parent != page)
                {
                    item.Control.Dock = DockStyle.Fill;
                    page.Controls.Add(item.Control);
                }
            }
        }

        private void OnTabMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Middle) return;
            for (int i = 0; i < tabs.TabCount; i++)
            {
                if (!tabs.GetTabRect(i).Contains(e.Location) || !(tabs.TabPages[i].Tag is DockContainerItem item)) continue;
                var args = new DockTabClosingEventArgs(item);
                Manager?.RaiseDockTabClosing(this, args);
                if (!args.Cancel) Items.Remove(item);
                return;
            }
        }
    }

    /// <summary>The tab strip of a document bar.</summary>
    public class TabStrip : System.Windows.Forms.TabControl
    {
        public ColorScheme ColorScheme { get; } = new ColorScheme();
        /// <summary>The strip's inner margin (a control's Padding, not the tab captions' spacing).</summary>
        public new System.Windows.Forms.Padding Padding { get => ((Control)this).Padding; set => ((Control)this).Padding = value; }
        public void RefreshColorScheme()
        {
            foreach (TabPage page in TabPages)
                if (!ColorScheme.TabPanelBackground.IsEmpty) page.BackColor = ColorScheme.TabPanelBackground;
            Invalidate();
        }
    }

    public delegate void DockTabChangeEventHandler(object sender, DockTabChangeEventArgs e);

    public class DockTabChangeEventArgs : EventArgs
    {
        public DockTabChangeEventArgs(BaseItem newTab) { NewTab = newTab; }
        public BaseItem NewTab { get; }
    }

    public class DockTabClosingEventArgs : EventArgs
    {
        public DockTabClosingEventArgs(DockContainerItem item) { DockContainerItem = item; }
        public DockContainerItem DockContainerItem { get; }
        public bool Cancel { get; set; }
    }

    public delegate void DockTabClosingEventHandler(object sender, DockTabClosingEventArgs e);

    /// <summary>Keeps the bars of a form; a bar added to Bars is docked in ParentForm (document bars fill it).</summary>
    public class DotNetBarManager : Component
    {
        public DotNetBarManager() { Bars = new BarCollection(this); }
        public DotNetBarManager(IContainer container) : this() { container?.Add(this); }

        public BarCollection Bars { get; }
        public Control ParentForm { get; set; }
        public bool SuspendLayout { get; set; }
        public event EventHandler BarDock;
        public event DockTabClosingEventHandler DockTabClosing;

        internal void RaiseDockTabClosing(Bar bar, DockTabClosingEventArgs e) => DockTabClosing?.Invoke(bar, e);

        internal void Attach(Bar bar)
        {
            bar.Manager = this;
            if (ParentForm != null && bar.Parent == null)
            {
                bar.Dock = bar.DockSide switch
                {
                    eDockSide.Left => DockStyle.Left,
                    eDockSide.Right => DockStyle.Right,
                    eDockSide.Top => DockStyle.Top,
                    eDockSide.Bottom => DockStyle.Bottom,
                    _ => DockStyle.Fill
                };
                ParentForm.Controls.Add(bar);
                if (bar.Dock == DockStyle.Fill) bar.BringToFront();
            }
            BarDock?.Invoke(bar, EventArgs.Empty);
        }

        public class BarCollection : Collection<Bar>
        {
            private readonly DotNetBarManager owner;
            internal BarCollection(DotNetBarManager owner) { this.owner = owner; }
            protected override void InsertItem(int index, Bar item) { base.InsertItem(index, item); owner.Attach(item); }
        }
    }

    /// <summary>The page of a DockContainerItem.</summary>
    public class PanelDockContainer : PanelEx
    {
        public DockContainerItem DockContainerItem { get; internal set; }
        public ColorScheme ColorScheme { get; } = new ColorScheme();
    }

    public class ButtonX : Button
    {
        public ButtonX()
        {
            SubItems = new SubItemsCollection(null, null);
            UseVisualStyleBackColor = true;
        }
        /// <summary>
        /// Stored only; DotNetBar colours the button from this colour table, while here the button
        /// keeps the WinForms look.
        /// </summary>
        public eButtonColor ColorTable { get; set; }
        public bool FocusCuesEnabled { get; set; } = true;
        public eImagePosition ImagePosition
        {
            get => TextImageRelation == TextImageRelation.ImageAboveText ? eImagePosition.Top : TextImageRelation == TextImageRelation.TextBeforeImage ? eImagePosition.Right : eImagePosition.Left;
            set => TextImageRelation = value switch
            {
                eImagePosition.Top => TextImageRelation.ImageAboveText,
                eImagePosition.Right => TextImageRelation.TextBeforeImage,
                eImagePosition.Bottom => TextImageRelation.TextAboveImage,
                _ => TextImageRelation.ImageBeforeText
            };
        }
        /// <summary>
        /// Stored only: the whole button shows the SubItems menu on click, whereas DotNetBar draws
        /// a separate drop-down arrow part for a split button.
        /// </summary>
        public bool SplitButton { get; set; }
        private bool isChecked;
        /// <summary>A toggle button's state; a checked button shows pressed.</summary>
        public bool Checked
        {
            get => isChecked;
            set { isChecked = value; FlatStyle = value ? FlatStyle.Flat : FlatStyle.Standard; Invalidate(); }
        }
        public eButtonTextAlignment TextAlignment
        {
            get => TextAlign == ContentAlignment.MiddleLeft ? eButtonTextAlignment.Left : TextAlign == ContentAlignment.MiddleRight ? eButtonTextAlignment.Right : eButtonTextAlignment.Center;
            set => TextAlign = value == eButtonTextAlignment.Left ? ContentAlignment.MiddleLeft : value == eButtonTextAlignment.Right ? ContentAlignment.MiddleRight : ContentAlignment.MiddleCenter;
        }
        /// <summary>Items shown as a drop-down menu when the button is clicked.</summary>
        public SubItemsCollection SubItems { get; }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (SubItems.Count == 0) return;
            var menu = new ContextMenuStrip();
            foreach (var item in SubItems) ItemHost.AddTo(menu.Items, item, true);
            menu.Closed += (s, a) => menu.BeginInvoke(new Action(() => { menu.Items.Clear(); menu.Dispose(); }));
            menu.Show(this, new Point(0, Height));
        }
    }

    public class LabelX : Label
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public StringAlignment TextAlignment
        {
            get => TextAlign == ContentAlignment.MiddleCenter ? StringAlignment.Center : TextAlign == ContentAlignment.MiddleRight ? StringAlignment.Far : StringAlignment.Near;
            set => TextAlign = value == StringAlignment.Center ? ContentAlignment.MiddleCenter : value == StringAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
        }
        public bool WordWrap { get => !AutoSize; set => AutoSize = !value; }
        public bool AntiAlias { get; set; }
        public int PaddingBottom { get => Padding.Bottom; set => Padding = new Padding(Padding.Left, Padding.Top, Padding.Right, value); }
        public event MarkupLinkClickEventHandler MarkupLinkClick;

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // Raised on any click, with the whole Text as both the name and the link; DotNetBar
            // raises it only when a link inside the label's text markup is clicked, with that
            // link's own name and href.
            MarkupLinkClick?.Invoke(this, new MarkupLinkClickEventArgs(Text, Text));
        }
    }

    public delegate void MarkupLinkClickEventHandler(object sender, MarkupLinkClickEventArgs e);

    public class MarkupLinkClickEventArgs : EventArgs
    {
        public MarkupLinkClickEventArgs(string name, string href) { Name = name; HRef = href; }
        public string Name { get; }
        public string HRef { get; }
    }

    /// <summary>A panel that paints its ItemStyle background and border.</summary>
    public class PanelEx : Panel
    {
        public PanelEx() { DoubleBuffered = true; }
        public ItemStyle Style { get; } = new ItemStyle();
        public Color CanvasColor { get; set; }
        public eDotNetBarStyle ColorSchemeStyle { get; set; }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            Style.Paint(e.Graphics, ClientRectangle, Color.Empty);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (string.IsNullOrEmpty(Text) || Controls.Count > 0) return;
            var fore = Style.ForeColor.Color.IsEmpty ? ForeColor : Style.ForeColor.Color;
            using var format = new StringFormat { Alignment = Style.Alignment, LineAlignment = StringAlignment.Center };
            using var brush = new SolidBrush(fore);
            e.Graphics.DrawString(Text, Style.Font ?? Font, brush, ClientRectangle, format);
        }
    }

    /// <summary>A panel with a title bar whose button collapses it to the title.</summary>
    public class ExpandablePanel : PanelEx
    {
        private readonly Label title = new Label { Dock = DockStyle.Top, Height = 24, TextAlign = ContentAlignment.MiddleLeft };
        private readonly Button expandButton = new Button { Dock = DockStyle.Right, Width = 24, Text = "^", FlatStyle = FlatStyle.Flat };
        private bool expanded = true;
        private int expandedHeight;

        public ExpandablePanel()
        {
            expandButton.FlatAppearance.BorderSize = 0;
            expandButton.Click += (s, e) => Expanded = !Expanded;
            title.Controls.Add(expandButton);
            Controls.Add(title);
        }

        public ItemStyle TitleStyle { get; } = new ItemStyle();
        public string TitleText { get => title.Text; set => title.Text = value; }
        public bool ExpandButtonVisible { get => expandButton.Visible; set => expandButton.Visible = value; }
        public bool Expanded
        {
            get => expanded;
            set
            {
                if (expanded == value) return;
                expanded = value;
                if (!value) { expandedHeight = Height; Height = title.Height; }
                else if (expandedHeight > 0) Height = expandedHeight;
                expandButton.Text = value ? "^" : "v";
                ExpandedChanged?.Invoke(this, EventArgs.Empty);
            }
        }
        public event EventHandler ExpandedChanged;

        protected override void OnLayout(LayoutEventArgs levent)
        {
            if (!TitleStyle.BackColor1.Color.IsEmpty) title.BackColor = TitleStyle.BackColor1.Color;
            if (!TitleStyle.ForeColor.Color.IsEmpty) title.ForeColor = TitleStyle.ForeColor.Color;
            title.SendToBack();
            base.OnLayout(levent);
        }
    }

    /// <summary>Tabs (TabItems) over pages (their AttachedControl, usually a TabControlPanel).</summary>
    public class TabControl : Control
    {
        private readonly ToolStrip header = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden, RenderMode = ToolStripRenderMode.System };
        private int selectedIndex = -1;

        public TabControl()
        {
            Tabs = new TabsCollection(this);
            Controls.Add(header);
            Size = new Size(200, 100);
        }

        public TabsCollection Tabs { get; }
        /// <summary>
        /// Stored only: tabs here cannot be dragged into a new order, as DotNetBar allows when this
        /// is true.
        /// </summary>
        public bool CanReorderTabs { get; set; }
        public ColorScheme ColorScheme { get; } = new ColorScheme();
        public Font SelectedTabFont { get; set; }
        public eTabStripStyle Style { get; set; }
        public eTabLayoutType TabLayoutType { get; set; }
        public event EventHandler SelectedTabChanged;

        public int SelectedTabIndex
        {
            get => selectedIndex;
            set
            {
                if (value < -1 || value >= Tabs.Count) return;
                selectedIndex = value;
                for (int i = 0; i < Tabs.Count; i++)
                {
                    var page = Tabs[i].AttachedControl;
                    if (page != null) { page.Visible = i == value; if (i == value) page.BringToFront(); }
                    if (i < header.Items.Count && header.Items[i] is ToolStripButton b)
                    {
                        b.Checked = i == value;
                        b.Font = i == value && SelectedTabFont != null ? SelectedTabFont : Font;
                    }
                }
                SelectedTabChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public TabItem SelectedTab
        {
            get => selectedIndex >= 0 && selectedIndex < Tabs.Count ? Tabs[selectedIndex] : null;
            set => SelectedTabIndex = Tabs.IndexOf(value);
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control != header) { e.Control.Dock = DockStyle.Fill; e.Control.BringToFront(); }
        }

        internal void Rebuild()
        {
            header.Items.Clear();
            foreach (var tab in Tabs)
            {
                var button = new ToolStripButton(tab.Text) { Tag = tab };
                button.Click += (s, e) => SelectedTab = (TabItem)((ToolStripItem)s).Tag;
                header.Items.Add(button);
            }
            if (selectedIndex >= Tabs.Count) selectedIndex = Tabs.Count - 1;
            if (selectedIndex < 0 && Tabs.Count > 0) selectedIndex = 0;
            SelectedTabIndex = selectedIndex;
        }

        public class TabsCollection : Collection<TabItem>
        {
            private readonly TabControl owner;
            internal TabsCollection(TabControl owner) { this.owner = owner; }
            public void AddRange(TabItem[] tabs) { foreach (var t in tabs) Items.Add(t); owner.Rebuild(); }
            protected override void InsertItem(int index, TabItem item) { base.InsertItem(index, item); owner.Rebuild(); }
            protected override void RemoveItem(int index) { base.RemoveItem(index); owner.Rebuild(); }
            protected override void ClearItems() { base.ClearItems(); owner.Rebuild(); }
        }
    }

    /// <summary>The page of a TabItem.</summary>
    public class TabControlPanel : PanelEx
    {
        private TabItem tabItem;
        public TabItem TabItem { get => tabItem; set { tabItem = value; if (value != null) value.AttachedControl = this; } }
    }

    /// <summary>The main window: a Form (the ribbon's bars and items are its controls).</summary>
    public class Office2007RibbonForm : Form
    {
        /// <summary>
        /// Stored only; DotNetBar extends glass into the form's frame when this is set, while this
        /// stub keeps the standard frame.
        /// </summary>
        public bool EnableGlass { get; set; }
        public int TopLeftCornerSize { get; set; }
        public int TopRightCornerSize { get; set; }

        /// <summary>The client area within a window rectangle (the standard frame is kept).</summary>
        protected virtual Rectangle GetClientRectangle(Rectangle rect) => rect;

        // Message hooks of the ribbon frame: each answers whether the default window procedure still runs (the standard frame is kept, so it does).
        protected virtual bool WindowsMessageMouseActivate(ref Message m) => true;
        protected virtual bool WindowsMessageSetText(ref Message m) => true;
        protected virtual bool WindowsMessageSetIcon(ref Message m) => true;
        protected virtual bool WindowsMessageWindowsPosChanged(ref Message m) => true;
        protected virtual bool WindowsMessageNCHitTest(ref Message m) => true;
        protected virtual bool WindowsMessageNCPaint(ref Message m) => true;
        protected virtual bool WindowsMessageNCActivate(ref Message m) => true;
        protected virtual bool WindowsMessageNCMouseMove(ref Message m) => true;
        protected virtual bool WindowsMessageNCMouseLeave(ref Message m) => true;
        protected virtual bool WindowsMessageNCLButtonDown(ref Message m) => true;
        protected virtual bool WindowsMessageNCLButtonUp(ref Message m) => true;
        protected virtual bool WindowsMessageNCDblClk(ref Message m) => true;

        /// <summary>Runs the default window procedure.</summary>
        protected void BaseWndProc(ref Message m) => base.WndProc(ref m);
    }
}

namespace DevComponents.DotNetBar.Controls
{
    using DevComponents.DotNetBar;

    /// <summary>A panel with a caption, painting its ElementStyle.</summary>
    public class GroupPanel : Panel
    {
        public GroupPanel() { DoubleBuffered = true; Padding = new Padding(3, 20, 3, 3); }
        public ElementStyle Style { get; } = new ElementStyle();
        public ElementStyle StyleMouseDown { get; } = new ElementStyle();
        public ElementStyle StyleMouseOver { get; } = new ElementStyle();
        public Color CanvasColor { get; set; }
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public bool DrawTitleBox { get; set; } = true;

        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); Invalidate(); }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            Style.Paint(e.Graphics, ClientRectangle, Color.Empty);
            if (DrawTitleBox && !string.IsNullOrEmpty(Text))
                TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(4, 2, Width - 8, 16), Style.TextColor.IsEmpty ? ForeColor : Style.TextColor, TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
        }
    }

    public class CheckBoxX : CheckBox
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public eCheckBoxStyle CheckBoxStyle
        {
            get => Appearance == Appearance.Normal && isRadio ? eCheckBoxStyle.RadioButton : eCheckBoxStyle.CheckBox;
            set => isRadio = value == eCheckBoxStyle.RadioButton;
        }
        private bool isRadio;
        /// <summary>The value the box stands for: CheckValueChecked when checked, else CheckValueUnchecked.</summary>
        public object CheckValue
        {
            get => Checked ? CheckValueChecked : CheckValueUnchecked;
            set => Checked = Equals(value, CheckValueChecked) || (value is bool b && b);
        }
        public object CheckValueChecked { get; set; } = "Y";
        public object CheckValueUnchecked { get; set; } = "N";
        public bool FocusCuesEnabled { get; set; } = true;
        public Color TextColor { get => ForeColor; set { if (!value.IsEmpty) ForeColor = value; } }

        protected override void OnClick(EventArgs e)
        {
            if (isRadio && Checked) return;
            base.OnClick(e);
            if (isRadio && Checked && Parent != null)
                foreach (var other in Parent.Controls.OfType<CheckBoxX>())
                    if (other != this && other.isRadio) other.Checked = false;
        }
    }

    /// <summary>
    /// A plain WinForms ComboBox, without the extra drawing and properties that DotNetBar's
    /// ComboBoxEx adds.
    /// </summary>
    public class ComboBoxEx : ComboBox { }

    /// <summary>A track bar with an optional label (its Text) on the left; Value is an int.</summary>
    public class Slider : UserControl
    {
        private readonly TrackBar track = new TrackBar { Dock = DockStyle.Fill, TickStyle = TickStyle.None, AutoSize = false };
        private readonly Label label = new Label { Dock = DockStyle.Left, AutoSize = true, TextAlign = ContentAlignment.MiddleLeft };

        public Slider()
        {
            Controls.Add(track);
            Controls.Add(label);
            track.ValueChanged += (s, e) => ValueChanged?.Invoke(this, e);
            Size = new Size(120, 23);
        }

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public bool LabelVisible { get => label.Visible; set => label.Visible = value; }
        public override string Text { get => label.Text; set => label.Text = value; }
        public int Minimum { get => track.Minimum; set => track.Minimum = value; }
        public int Maximum { get => track.Maximum; set => track.Maximum = value; }
        public int Value { get => track.Value; set => track.Value = Math.Max(track.Minimum, Math.Min(track.Maximum, value)); }
        public event EventHandler ValueChanged;
    }
}

namespace DevComponents.DotNetBar.Rendering
{
    // The files import this namespace without using a type of it.
    internal static class NamespaceAnchor { }
}

namespace DevComponents.DotNetBar.Keyboard
{
    // The files import this namespace without using a type of it.
    internal static class NamespaceAnchor { }
}

namespace DevComponents.Editors
{
    /// <summary>An item of a combo box: shows its Text.</summary>
    public class ComboItem
    {
        public string Text { get; set; } = string.Empty;
        public object Value { get; set; }
        public override string ToString() => Text;
    }
}
