/// <summary>
/// Edits how a timeline is scaled, choosing one of three tabs: a maximum item count, a time window,
/// or a maximum row count. Settings fills the editors from a TimelineOptions, and Mode picks the
/// tab. On OK, the selected tab decides which scale and value are written to the active view's
/// session options. The window is held in one TimeSpan. Each unit editor replaces only its own part
/// of that TimeSpan, then UpdateEditors shows all four parts again.
/// </summary>
internal class IntervalDialog : TooltipHostForm
{
    private TimelineOptions settings;
    private Quadrant2 mode;
    private System.TimeSpan window;
    /// <summary>
    /// True while UpdateEditors writes the editors, so the ValueChanged handlers do not rebuild
    /// window from half-updated values.
    /// </summary>
    private bool updating;
    private System.ComponentModel.IContainer components;
    private DevComponents.DotNetBar.TabControl tabControl;
    private DevComponents.DotNetBar.TabControlPanel itemsPanel;
    private DevComponents.DotNetBar.TabItem itemsTab;
    private DevComponents.DotNetBar.TabControlPanel windowPanel;
    private DevComponents.DotNetBar.TabItem windowTab;
    private DevComponents.DotNetBar.TabControlPanel rowsPanel;
    private DevComponents.DotNetBar.TabItem rowsTab;
    private DevComponents.DotNetBar.ButtonX cancelButton;
    private DevComponents.DotNetBar.ButtonX okButton;
    private System.Windows.Forms.Label itemsDescriptionLabel;
    private System.Windows.Forms.Label windowDescriptionLabel;
    private System.Windows.Forms.Label daysLabel;
    private System.Windows.Forms.Label hoursLabel;
    private System.Windows.Forms.Label minutesLabel;
    private System.Windows.Forms.Label secondsLabel;
    private System.Windows.Forms.Label itemsLabel;
    private System.Windows.Forms.PictureBox windowPicture;
    private System.Windows.Forms.PictureBox itemsPicture;
    private System.Windows.Forms.Label rowsLabel;
    private System.Windows.Forms.PictureBox rowsPicture;
    private System.Windows.Forms.Label rowsDescriptionLabel;
    private Infragistics.Win.UltraWinEditors.UltraNumericEditor itemsEditor;
    private Infragistics.Win.UltraWinEditors.UltraNumericEditor daysEditor;
    private Infragistics.Win.UltraWinEditors.UltraNumericEditor hoursEditor;
    private Infragistics.Win.UltraWinEditors.UltraNumericEditor minutesEditor;
    private Infragistics.Win.UltraWinEditors.UltraNumericEditor secondsEditor;
    private Infragistics.Win.UltraWinEditors.UltraNumericEditor rowsEditor;

    public IntervalDialog()
    {
        mode = Quadrant2.ItemCount;
        // The editors do not show this one-day default until UpdateEditors runs, which happens
        // when Settings is assigned.
        window = System.TimeSpan.FromDays(1d);
        InitializeComponent();
    }

    internal TimelineOptions Settings
    {
        get { return settings; }
        set
        {
            // The value must not be null, because its members are read right away.
            settings = value;
            itemsEditor.Value = settings.MaxItems;
            // Window is copied before UpdateEditors runs, so the four unit editors show its days,
            // hours, minutes and seconds.
            window = settings.Window;
            UpdateEditors();
            rowsEditor.Value = settings.MaxRows;
        }
    }

    internal Quadrant2 Mode
    {
        get { return mode; }
        set
        {
            mode = value;
            // Tab positions follow the order of Tabs.Add in InitializeComponent: items 0, window
            // 1, rows 2. Any other value is stored but leaves the selected tab unchanged.
            switch (mode)
            {
                default:
                    return;
                case Quadrant2.ItemCount:
                    tabControl.SelectedTab = tabControl.Tabs[0];
                    return;
                case Quadrant2.TimeWindow:
                    tabControl.SelectedTab = tabControl.Tabs[1];
                    return;
                case Quadrant2.RowCount:
                    tabControl.SelectedTab = tabControl.Tabs[2];
                    return;
            }
        }
    }

    private void ApplySettings()
    {
        // Changes go to the active view's session options, not to the object held in settings.
        TimelineOptions options = MainForm.Instance.ActiveView.Session.Options;
        // Uses the same tab order as Mode. The editors' minimum of 1 keeps the counts positive. An
        // index outside 0 to 2 writes nothing but still closes.
        switch (tabControl.SelectedTabIndex)
        {
            case 0:
                options.Scale = Quadrant2.ItemCount;
                options.MaxItems = (int)itemsEditor.Value;
                break;
            case 1:
                options.Scale = Quadrant2.TimeWindow;
                options.Window = window;
                break;
            case 2:
                options.Scale = Quadrant2.RowCount;
                options.MaxRows = (int)rowsEditor.Value;
                break;
        }
        CloseDialog();
    }

    private void OnSecondsChanged(object sender, System.EventArgs e)
    {
        if (!updating)
        {
            // Keeps every unit above seconds and puts in the editor's seconds. Example: for 1d 2h
            // 3m 10s, setting 45 gives 1d 2h 3m 45s, 60 carries to 1d 2h 4m 0s, and -1 borrows to
            // 1d 2h 2m 59s.
            window = System.TimeSpan.FromSeconds(window.TotalSeconds - window.Seconds).Add(System.TimeSpan.FromSeconds((int)secondsEditor.Value));
            UpdateEditors();
        }
    }

    private void OnMinutesChanged(object sender, System.EventArgs e)
    {
        if (!updating)
        {
            // Same replacement for minutes. The editor's range of -59 to 60 lets spinning past
            // either end borrow from hours or carry into them.
            window = System.TimeSpan.FromMinutes(window.TotalMinutes - window.Minutes).Add(System.TimeSpan.FromMinutes((int)minutesEditor.Value));
            UpdateEditors();
        }
    }

    private void OnHoursChanged(object sender, System.EventArgs e)
    {
        if (!updating)
        {
            // Same replacement for hours. The range of -23 to 24 borrows from days or carries into
            // them.
            window = System.TimeSpan.FromHours(window.TotalHours - window.Hours).Add(System.TimeSpan.FromHours((int)hoursEditor.Value));
            UpdateEditors();
        }
    }

    private void OnDaysChanged(object sender, System.EventArgs e)
    {
        if (!updating)
        {
            // Days is the largest unit, so nothing carries out of it, and its editor stays between
            // 0 and 9999.
            window = System.TimeSpan.FromDays(window.TotalDays - window.Days).Add(System.TimeSpan.FromDays((int)daysEditor.Value));
            UpdateEditors();
        }
    }

    private void UpdateEditors()
    {
        // Any ValueChanged events raised by the writes below return at once while this flag is
        // set.
        updating = true;
        secondsEditor.Value = window.Seconds;
        minutesEditor.Value = window.Minutes;
        hoursEditor.Value = window.Hours;
        daysEditor.Value = window.Days;
        updating = false;
    }

    private void OnOkClick(object sender, System.EventArgs e) => ApplySettings();
    private void OnCancelClick(object sender, System.EventArgs e) => CloseDialog();

    /// <summary>
    /// Releases the components container created in InitializeComponent, which holds the tab items,
    /// before the base form disposes.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IntervalDialog));
        cancelButton = new DevComponents.DotNetBar.ButtonX();
        cancelButton.Click += new System.EventHandler(OnCancelClick);
        okButton = new DevComponents.DotNetBar.ButtonX();
        okButton.Click += new System.EventHandler(OnOkClick);
        tabControl = new DevComponents.DotNetBar.TabControl();
        itemsPanel = new DevComponents.DotNetBar.TabControlPanel();
        itemsEditor = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
        itemsPicture = new System.Windows.Forms.PictureBox();
        itemsDescriptionLabel = new System.Windows.Forms.Label();
        itemsLabel = new System.Windows.Forms.Label();
        itemsTab = new DevComponents.DotNetBar.TabItem(components);
        rowsPanel = new DevComponents.DotNetBar.TabControlPanel();
        rowsEditor = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
        rowsLabel = new System.Windows.Forms.Label();
        rowsPicture = new System.Windows.Forms.PictureBox();
        rowsDescriptionLabel = new System.Windows.Forms.Label();
        rowsTab = new DevComponents.DotNetBar.TabItem(components);
        windowPanel = new DevComponents.DotNetBar.TabControlPanel();
        daysEditor = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
        daysEditor.ValueChanged += new System.EventHandler(OnDaysChanged);
        hoursEditor = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
        hoursEditor.ValueChanged += new System.EventHandler(OnHoursChanged);
        minutesEditor = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
        minutesEditor.ValueChanged += new System.EventHandler(OnMinutesChanged);
        secondsEditor = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
        secondsEditor.ValueChanged += new System.EventHandler(OnSecondsChanged);
        windowPicture = new System.Windows.Forms.PictureBox();
        daysLabel = new System.Windows.Forms.Label();
        hoursLabel = new System.Windows.Forms.Label();
        minutesLabel = new System.Windows.Forms.Label();
        secondsLabel = new System.Windows.Forms.Label();
        windowDescriptionLabel = new System.Windows.Forms.Label();
        windowTab = new DevComponents.DotNetBar.TabItem(components);
        ((System.ComponentModel.ISupportInitialize)tabControl).BeginInit();
        tabControl.SuspendLayout();
        itemsPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)itemsEditor).BeginInit();
        ((System.ComponentModel.ISupportInitialize)itemsPicture).BeginInit();
        rowsPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)rowsEditor).BeginInit();
        ((System.ComponentModel.ISupportInitialize)rowsPicture).BeginInit();
        windowPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)daysEditor).BeginInit();
        ((System.ComponentModel.ISupportInitialize)hoursEditor).BeginInit();
        ((System.ComponentModel.ISupportInitialize)minutesEditor).BeginInit();
        ((System.ComponentModel.ISupportInitialize)secondsEditor).BeginInit();
        ((System.ComponentModel.ISupportInitialize)windowPicture).BeginInit();
        base.SuspendLayout();
        cancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
        cancelButton.BackColor = System.Drawing.Color.Transparent;
        cancelButton.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
        cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        cancelButton.Location = new System.Drawing.Point(205, 163);
        cancelButton.Name = Strings.Lookup("");
        cancelButton.Size = new System.Drawing.Size(74, 25);
        cancelButton.TabIndex = 8;
        cancelButton.Text = Strings.Lookup("");
        okButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
        okButton.BackColor = System.Drawing.Color.Transparent;
        okButton.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
        okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
        okButton.Location = new System.Drawing.Point(125, 163);
        okButton.Name = Strings.Lookup("");
        okButton.Size = new System.Drawing.Size(74, 25);
        okButton.TabIndex = 7;
        okButton.Text = Strings.Lookup("");
        tabControl.BackColor = System.Drawing.Color.Transparent;
        tabControl.CanReorderTabs = false;
        tabControl.ColorScheme.TabBackground = System.Drawing.Color.Transparent;
        tabControl.ColorScheme.TabBackground2 = System.Drawing.Color.Transparent;
        tabControl.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[]{
          new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 230, 249), 0f),
          new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(199, 220, 248), 0.45f),
          new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(179, 208, 245), 0.45f),
          new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 229, 247), 1f)});
        tabControl.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[]{
          new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 253, 235), 0f),
          new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 236, 168), 0.45f),
          new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 218, 89), 0.45f),
          new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 230, 141), 1f)});
        tabControl.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[]{
          new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White, 0f),
          new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45f),
          new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45f),
          new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 1f)});
        tabControl.ColorScheme.TabPanelBackground2 = System.Drawing.Color.Transparent;
        tabControl.Controls.Add(itemsPanel);
        tabControl.Controls.Add(rowsPanel);
        tabControl.Controls.Add(windowPanel);
        tabControl.Location = new System.Drawing.Point(11, 12);
        tabControl.Name = Strings.Lookup("");
        tabControl.SelectedTabFont = new System.Drawing.Font(Strings.Lookup(""), 8.25f, System.Drawing.FontStyle.Bold);
        tabControl.SelectedTabIndex = 0;
        tabControl.Size = new System.Drawing.Size(268, 141);
        tabControl.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Document;
        tabControl.TabIndex = 0;
        tabControl.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
        tabControl.Tabs.Add(itemsTab);
        tabControl.Tabs.Add(windowTab);
        tabControl.Tabs.Add(rowsTab);
        itemsPanel.Controls.Add(itemsEditor);
        itemsPanel.Controls.Add(itemsPicture);
        itemsPanel.Controls.Add(itemsDescriptionLabel);
        itemsPanel.Controls.Add(itemsLabel);
        itemsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        itemsPanel.Location = new System.Drawing.Point(0, 22);
        itemsPanel.Name = Strings.Lookup("");
        itemsPanel.Padding = new System.Windows.Forms.Padding(1);
        itemsPanel.Size = new System.Drawing.Size(268, 119);
        itemsPanel.Style.BackColor1.Color = System.Drawing.Color.FromArgb(253, 253, 254);
        itemsPanel.Style.BackColor2.Color = System.Drawing.Color.Transparent;
        itemsPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
        itemsPanel.Style.BorderColor.Color = System.Drawing.Color.FromArgb(146, 165, 199);
        itemsPanel.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
        itemsPanel.Style.GradientAngle = 90;
        itemsPanel.TabIndex = 1;
        itemsPanel.TabItem = itemsTab;
        itemsEditor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.VisualStudio2005;
        itemsEditor.Location = new System.Drawing.Point(114, 66);
        itemsEditor.MaskInput = Strings.Lookup("");
        itemsEditor.MaxValue = 100000;
        itemsEditor.MinValue = 1;
        itemsEditor.Name = Strings.Lookup("");
        itemsEditor.Size = new System.Drawing.Size(74, 21);
        itemsEditor.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
        itemsEditor.TabIndex = 4;
        itemsPicture.BackColor = System.Drawing.Color.Transparent;
        itemsPicture.Image = (System.Drawing.Image)resources.GetObject(Strings.Lookup(""));
        itemsPicture.Location = new System.Drawing.Point(16, 15);
        itemsPicture.Name = Strings.Lookup("");
        itemsPicture.Size = new System.Drawing.Size(32, 32);
        itemsPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
        itemsPicture.TabIndex = 3;
        itemsPicture.TabStop = false;
        itemsDescriptionLabel.BackColor = System.Drawing.Color.Transparent;
        itemsDescriptionLabel.Location = new System.Drawing.Point(54, 16);
        itemsDescriptionLabel.Name = Strings.Lookup("");
        itemsDescriptionLabel.Size = new System.Drawing.Size(199, 31);
        itemsDescriptionLabel.TabIndex = 0;
        itemsDescriptionLabel.Text = Strings.Lookup("");
        itemsLabel.BackColor = System.Drawing.Color.Transparent;
        itemsLabel.Location = new System.Drawing.Point(68, 70);
        itemsLabel.Name = Strings.Lookup("");
        itemsLabel.Size = new System.Drawing.Size(70, 17);
        itemsLabel.TabIndex = 2;
        itemsLabel.Text = Strings.Lookup("");
        itemsTab.AttachedControl = itemsPanel;
        itemsTab.Name = Strings.Lookup("");
        itemsTab.Text = Strings.Lookup("");
        rowsPanel.Controls.Add(rowsEditor);
        rowsPanel.Controls.Add(rowsLabel);
        rowsPanel.Controls.Add(rowsPicture);
        rowsPanel.Controls.Add(rowsDescriptionLabel);
        rowsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        rowsPanel.Location = new System.Drawing.Point(0, 22);
        rowsPanel.Name = Strings.Lookup("");
        rowsPanel.Padding = new System.Windows.Forms.Padding(1);
        rowsPanel.Size = new System.Drawing.Size(268, 119);
        rowsPanel.Style.BackColor1.Color = System.Drawing.Color.FromArgb(253, 253, 254);
        rowsPanel.Style.BackColor2.Color = System.Drawing.Color.Transparent;
        rowsPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
        rowsPanel.Style.BorderColor.Color = System.Drawing.Color.FromArgb(146, 165, 199);
        rowsPanel.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
        rowsPanel.Style.GradientAngle = 90;
        rowsPanel.TabIndex = 3;
        rowsPanel.TabItem = rowsTab;
        rowsEditor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.VisualStudio2005;
        rowsEditor.Location = new System.Drawing.Point(134, 66);
        rowsEditor.MaskInput = Strings.Lookup("");
        rowsEditor.MaxValue = 999;
        rowsEditor.MinValue = 1;
        rowsEditor.Name = Strings.Lookup("");
        rowsEditor.Size = new System.Drawing.Size(54, 21);
        rowsEditor.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
        rowsEditor.TabIndex = 12;
        rowsLabel.BackColor = System.Drawing.Color.Transparent;
        rowsLabel.Location = new System.Drawing.Point(78, 70);
        rowsLabel.Name = Strings.Lookup("");
        rowsLabel.Size = new System.Drawing.Size(70, 17);
        rowsLabel.TabIndex = 11;
        rowsLabel.Text = Strings.Lookup("");
        rowsPicture.BackColor = System.Drawing.Color.Transparent;
        rowsPicture.Image = (System.Drawing.Image)resources.GetObject(Strings.Lookup(""));
        rowsPicture.Location = new System.Drawing.Point(16, 15);
        rowsPicture.Name = Strings.Lookup("");
        rowsPicture.Size = new System.Drawing.Size(32, 32);
        rowsPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
        rowsPicture.TabIndex = 9;
        rowsPicture.TabStop = false;
        rowsDescriptionLabel.BackColor = System.Drawing.Color.Transparent;
        rowsDescriptionLabel.Location = new System.Drawing.Point(54, 16);
        rowsDescriptionLabel.Name = Strings.Lookup("");
        rowsDescriptionLabel.Size = new System.Drawing.Size(196, 31);
        rowsDescriptionLabel.TabIndex = 8;
        rowsDescriptionLabel.Text = Strings.Lookup("");
        rowsTab.AttachedControl = rowsPanel;
        rowsTab.Name = Strings.Lookup("");
        rowsTab.Text = Strings.Lookup("");
        windowPanel.Controls.Add(daysEditor);
        windowPanel.Controls.Add(hoursEditor);
        windowPanel.Controls.Add(minutesEditor);
        windowPanel.Controls.Add(secondsEditor);
        windowPanel.Controls.Add(windowPicture);
        windowPanel.Controls.Add(daysLabel);
        windowPanel.Controls.Add(hoursLabel);
        windowPanel.Controls.Add(minutesLabel);
        windowPanel.Controls.Add(secondsLabel);
        windowPanel.Controls.Add(windowDescriptionLabel);
        windowPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        windowPanel.Location = new System.Drawing.Point(0, 22);
        windowPanel.Name = Strings.Lookup("");
        windowPanel.Padding = new System.Windows.Forms.Padding(1);
        windowPanel.Size = new System.Drawing.Size(268, 119);
        windowPanel.Style.BackColor1.Color = System.Drawing.Color.FromArgb(253, 253, 254);
        windowPanel.Style.BackColor2.Color = System.Drawing.Color.Transparent;
        windowPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
        windowPanel.Style.BorderColor.Color = System.Drawing.Color.FromArgb(146, 165, 199);
        windowPanel.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
        windowPanel.Style.GradientAngle = 90;
        windowPanel.TabIndex = 2;
        windowPanel.TabItem = windowTab;
        daysEditor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.VisualStudio2005;
        daysEditor.Location = new System.Drawing.Point(194, 80);
        daysEditor.MaskInput = Strings.Lookup("");
        daysEditor.MaxValue = 9999;
        daysEditor.MinValue = 0;
        daysEditor.Name = Strings.Lookup("");
        daysEditor.Size = new System.Drawing.Size(58, 21);
        daysEditor.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
        daysEditor.TabIndex = 11;
        hoursEditor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.VisualStudio2005;
        hoursEditor.Location = new System.Drawing.Point(194, 54);
        hoursEditor.MaskInput = "nn";
        hoursEditor.MaxValue = 24;
        hoursEditor.MinValue = -23;
        hoursEditor.Name = Strings.Lookup("");
        hoursEditor.Size = new System.Drawing.Size(58, 21);
        hoursEditor.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
        hoursEditor.TabIndex = 10;
        minutesEditor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.VisualStudio2005;
        minutesEditor.Location = new System.Drawing.Point(72, 80);
        minutesEditor.MaskInput = "nn";
        minutesEditor.MaxValue = 60;
        minutesEditor.MinValue = -59;
        minutesEditor.Name = Strings.Lookup("");
        minutesEditor.Size = new System.Drawing.Size(58, 21);
        minutesEditor.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
        minutesEditor.TabIndex = 9;
        secondsEditor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.VisualStudio2005;
        secondsEditor.Location = new System.Drawing.Point(72, 54);
        secondsEditor.MaskInput = "nn";
        secondsEditor.MaxValue = 60;
        secondsEditor.MinValue = -59;
        secondsEditor.Name = Strings.Lookup("");
        secondsEditor.Size = new System.Drawing.Size(58, 21);
        secondsEditor.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
        secondsEditor.TabIndex = 8;
        windowPicture.BackColor = System.Drawing.Color.Transparent;
        windowPicture.Image = (System.Drawing.Image)resources.GetObject(Strings.Lookup(""));
        windowPicture.Location = new System.Drawing.Point(16, 15);
        windowPicture.Name = Strings.Lookup("");
        windowPicture.Size = new System.Drawing.Size(32, 32);
        windowPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
        windowPicture.TabIndex = 7;
        windowPicture.TabStop = false;
        daysLabel.BackColor = System.Drawing.Color.Transparent;
        daysLabel.Location = new System.Drawing.Point(146, 84);
        daysLabel.Name = Strings.Lookup("");
        daysLabel.Size = new System.Drawing.Size(70, 17);
        daysLabel.TabIndex = 6;
        daysLabel.Text = Strings.Lookup("");
        hoursLabel.BackColor = System.Drawing.Color.Transparent;
        hoursLabel.Location = new System.Drawing.Point(146, 58);
        hoursLabel.Name = Strings.Lookup("");
        hoursLabel.Size = new System.Drawing.Size(70, 17);
        hoursLabel.TabIndex = 5;
        hoursLabel.Text = Strings.Lookup("");
        minutesLabel.BackColor = System.Drawing.Color.Transparent;
        minutesLabel.Location = new System.Drawing.Point(13, 84);
        minutesLabel.Name = Strings.Lookup("");
        minutesLabel.Size = new System.Drawing.Size(70, 17);
        minutesLabel.TabIndex = 4;
        minutesLabel.Text = Strings.Lookup("");
        secondsLabel.BackColor = System.Drawing.Color.Transparent;
        secondsLabel.Location = new System.Drawing.Point(13, 58);
        secondsLabel.Name = Strings.Lookup("");
        secondsLabel.Size = new System.Drawing.Size(70, 17);
        secondsLabel.TabIndex = 3;
        secondsLabel.Text = Strings.Lookup("");
        windowDescriptionLabel.BackColor = System.Drawing.Color.Transparent;
        windowDescriptionLabel.Location = new System.Drawing.Point(54, 16);
        windowDescriptionLabel.Name = Strings.Lookup("");
        windowDescriptionLabel.Size = new System.Drawing.Size(196, 31);
        windowDescriptionLabel.TabIndex = 1;
        windowDescriptionLabel.Text = Strings.Lookup("");
        windowTab.AttachedControl = windowPanel;
        windowTab.Name = Strings.Lookup("");
        windowTab.Text = Strings.Lookup("");
        base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.Color.White;
        base.ClientSize = new System.Drawing.Size(292, 200);
        base.Controls.Add(cancelButton);
        base.Controls.Add(okButton);
        base.Controls.Add(tabControl);
        base.Name = Strings.Lookup("");
        base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = Strings.Lookup("");
        ((System.ComponentModel.ISupportInitialize)tabControl).EndInit();
        tabControl.ResumeLayout(false);
        itemsPanel.ResumeLayout(false);
        itemsPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)itemsEditor).EndInit();
        ((System.ComponentModel.ISupportInitialize)itemsPicture).EndInit();
        rowsPanel.ResumeLayout(false);
        rowsPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)rowsEditor).EndInit();
        ((System.ComponentModel.ISupportInitialize)rowsPicture).EndInit();
        windowPanel.ResumeLayout(false);
        windowPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)daysEditor).EndInit();
        ((System.ComponentModel.ISupportInitialize)hoursEditor).EndInit();
        ((System.ComponentModel.ISupportInitialize)minutesEditor).EndInit();
        ((System.ComponentModel.ISupportInitialize)secondsEditor).EndInit();
        ((System.ComponentModel.ISupportInitialize)windowPicture).EndInit();
        base.ResumeLayout(false);
    }
}
