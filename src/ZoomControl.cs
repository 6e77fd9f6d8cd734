/*
 * A speed control that pairs a numeric percentage editor with a popup menu of preset percentages
 * and converts between that percentage and a duration, using AppSettings2.AppSettings.aidq as the
 * number of seconds that counts as 100%. Setting Duration recomputes the percentage and checks the
 * matching preset, with isInitializing raised so the editor's change handler stays quiet. A user
 * edit or preset pick runs the reverse conversion, stores the new duration and raises
 * DurationChanged. Opening the popup sets AppInstance.IsPopupOpen, and closing the popup or
 * leaving the control clears it.
 */
using System;
using System.Text.Json.Serialization;
using DevComponents.DotNetBar;
using Infragistics.Win.UltraWinEditors;

internal partial class ZoomControl : ActivatableView
{
    public ZoomControl()
    {
        if (DesignEnvironment.IsInDesigner)
        {
            // In the designer no child controls are built and no Duration is set.
            return;
        }

        this.InitializeComponent();

        // Add click event for the editor button to toggle the dropdown menu
        ((EditorButton)this.numProgress.ButtonsRight[0]).Click += (sender, e) =>
        {
            // The offset (0, 22) drops the popup just below the 21-pixel-tall editor.
            this.btnSpeed.Popup(this.PointToScreen(new System.Drawing.Point(0, 22)));
            AppInstance.IsPopupOpen = true;
        };

        // Create a delegate for item click events
        EventHandler itemClickHandler = (sender, e) =>
        {
            ButtonItem selectedItem = sender as ButtonItem;
            if (selectedItem != null)
            {
                string selectedText = selectedItem.Text;
                this.btnSpeed.ClosePopup();
                // Setting Value raises ValueChanged, which recomputes the duration and raises
                // DurationChanged.
                this.numProgress.Value = ConvertSpeedTextToPercentage(selectedText);
            }
        };

        // Assign the delegate to each button item
        for (int i = 0; i < this.btnSpeed.SubItems.Count; i++)
        {
            // The type test skips the LabelItem headings, so only selectable entries get the
            // handler, hidden ones included.
            if (this.btnSpeed.SubItems[i] is ButtonItem buttonItem)
            {
                buttonItem.Click += itemClickHandler;
            }
        }

        // Going through the Duration setter here makes the editor and the menu checkmark match the
        // initial duration.
        this.Duration = DateTimeHelpers.ThirtyDays;
    }

    internal event Action<TimeSpan> DurationChanged;


    // Converts speed text to percentage
    private double ConvertSpeedTextToPercentage(string speedText)
    {
        return speedText switch
        {
            _ when speedText == Strings.Lookup("") => 100,
            _ when speedText == Strings.Lookup("") => 150,
            _ when speedText == Strings.Lookup("") => 200,
            _ when speedText == Strings.Lookup("") => 250,
            _ when speedText == Strings.Lookup("") => 300,
            _ when speedText == Strings.Lookup("") => 400,
            _ when speedText == Strings.Lookup("") => 500,
            _ when speedText == Strings.Lookup("") => 90,
            _ when speedText == Strings.Lookup("") => 80,
            _ when speedText == Strings.Lookup("") => 75,
            _ when speedText == Strings.Lookup("") => 60,
            _ when speedText == Strings.Lookup("") => 50,
            _ when speedText == Strings.Lookup("") => 25,
            _ => 0 // Default case
        };
    }

    private void btnSpeed_Click(object sender, EventArgs e)
    {
        string text = ((ButtonItem)sender).Text;
        this.btnSpeed.ClosePopup();
        this.numProgress.Value = this.ConvertSpeedTextToPercentage(text);
    }


    private void numProgress_EditorButtonClick(object sender, EditorButtonEventArgs e)
    {
        this.btnSpeed.Popup(this.PointToScreen(new System.Drawing.Point(0, 22)));
        AppInstance.IsPopupOpen = true;
    }

    /// <summary>
    /// The cast drops any fraction before scaling, so 150 gives 1.5.
    /// </summary>
    internal double Percentage => (Int32)this.numProgress.Value / 100.0;

    [JsonPropertyName("")]
    public TimeSpan Duration
    {
        get => timeToSync;
        set
        {
            timeToSync = value;
            // SetControls is needed here because the editor shows a percentage, not the duration
            // itself.
            SetControls();
        }
    }
    private void SetControls()
    {
        isInitializing = true;
        // This turns seconds into a percentage. For example, aidq 3600 and a duration of 1800.7 s
        // floor to 1800, giving 3600 / 1800 * 100 = 200.
        numProgress.Value = (int)(AppSettings2.AppSettings.aidq / Math.Floor(timeToSync.TotalSeconds) * 100);

        HighlightMenuItem();

        // Setting Value above fired ValueChanged while the flag was raised, so the stored duration
        // stays exactly as given.
        isInitializing = false;
    }

    private void HighlightMenuItem()
    {
        // Every preset item shares OptionGroup "1", so checking one of them unchecks the rest of
        // the group.
        switch ((int)numProgress.Value)
        {
            case 100:
                b11.Checked = true;
                break;
            case 150:
                b42.Checked = true;
                break;
            case 200:
                b43.Checked = true;
                break;
            case 250:
                b44.Checked = true;
                break;
            case 300:
                b419.Checked = true;
                break;
            case 400:
                b420.Checked = true;
                break;
            case 500:
                b421.Checked = true;
                break;
            case 90:
                b413.Checked = true;
                break;
            case 80:
                b414.Checked = true;
                break;
            case 75:
                b415.Checked = true;
                break;
            case 60:
                b422.Checked = true;
                break;
            case 50:
                b423.Checked = true;
                break;
            case 25:
                b424.Checked = true;
                break;
            default:
                // b0 is hidden, so a value with no preset leaves no visible entry checked.
                b0.Checked = true;
                break;
        }
    }


    private void numProgress_MouseEnter(object sender, EventArgs e)
    {
        // Fetch the time
        var time = TimeSpan.FromSeconds(AppSettings2.AppSettings.aidq);

        // Set the supertooltip text
        superTooltip1.SetSuperTooltip((System.ComponentModel.IComponent)sender, new SuperTooltipInfo(
            Strings.Lookup(""),
            "",
            $"{Strings.Lookup("")}{time.Days}{Strings.Lookup("")}{time.Hours}{Strings.Lookup("")}{time.Minutes}{Strings.Lookup("")}{time.Seconds}{Strings.Lookup("")}",
            null, null, DevComponents.DotNetBar.eTooltipColor.Office2003));

    }

    private void numProgress_ValueChanged(object sender, EventArgs e)
    {
        if (isInitializing)
        {
            return;
        }

        // Recalculate the duration based on the new progress value
        var _timeToSync = TimeSpan.FromSeconds((int)Math.Round(AppSettings2.AppSettings.aidq * (100d / (int)numProgress.Value)));

        // Writing the field directly, rather than through Duration, avoids running SetControls
        // again and rewriting the editor.
        timeToSync = _timeToSync;
        HighlightMenuItem();
        DurationChanged?.Invoke(timeToSync);
    }

    private void ZoomControl_MouseLeave(object sender, EventArgs e)
    {
        // Leaving the control clears the popup flag even if the popup did not raise its close
        // event.
        AppInstance.IsPopupOpen = false;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    private void InitializeComponent()
    {
        Infragistics.Win.UltraWinEditors.EditorButton editorButton1 = new Infragistics.Win.UltraWinEditors.EditorButton();
        Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZoomControl));
        this.ribbonBar3 = new DevComponents.DotNetBar.RibbonBar();
        this.btnSpeed = new DevComponents.DotNetBar.ButtonItem();
        this.btnSpeed.PopupClose += (object sender, EventArgs e) =>
        {
            AppInstance.IsPopupOpen = false;
        };
        this.buttonX33 = new DevComponents.DotNetBar.LabelItem();
        this.b42 = new DevComponents.DotNetBar.ButtonItem();
        this.b43 = new DevComponents.DotNetBar.ButtonItem();
        this.b44 = new DevComponents.DotNetBar.ButtonItem();
        this.b419 = new DevComponents.DotNetBar.ButtonItem();
        this.b420 = new DevComponents.DotNetBar.ButtonItem();
        this.b421 = new DevComponents.DotNetBar.ButtonItem();
        this.buttonX16 = new DevComponents.DotNetBar.LabelItem();
        this.b413 = new DevComponents.DotNetBar.ButtonItem();
        this.b414 = new DevComponents.DotNetBar.ButtonItem();
        this.b415 = new DevComponents.DotNetBar.ButtonItem();
        this.b422 = new DevComponents.DotNetBar.ButtonItem();
        this.b423 = new DevComponents.DotNetBar.ButtonItem();
        this.b424 = new DevComponents.DotNetBar.ButtonItem();
        this.buttonX31 = new DevComponents.DotNetBar.LabelItem();
        this.b11 = new DevComponents.DotNetBar.ButtonItem();
        this.b0 = new DevComponents.DotNetBar.ButtonItem();
        this.buttonItem52 = new DevComponents.DotNetBar.ButtonItem();
        this.numProgress = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
        this.numProgress.MouseEnter += (object sender, EventArgs e) =>
        {
            // Fetch the time
            var time = TimeSpan.FromSeconds(AppSettings2.AppSettings.aidq);

            // Set the supertooltip text
            superTooltip1.SetSuperTooltip((System.ComponentModel.IComponent)sender, new SuperTooltipInfo(
                Strings.Lookup(""),
                "",
                $"{Strings.Lookup("")}{time.Days}{Strings.Lookup("")}{time.Hours}{Strings.Lookup("")}{time.Minutes}{Strings.Lookup("")}{time.Seconds}{Strings.Lookup("")}",
                null, null, DevComponents.DotNetBar.eTooltipColor.Office2003));

        };
        this.numProgress.ValueChanged += (object sender, EventArgs e) =>
        {
            if (isInitializing)
            {
                return;
            }

            // Recalculate the duration based on the new progress value
            var _timeToSync = TimeSpan.FromSeconds((int)Math.Round(AppSettings2.AppSettings.aidq * (100d / (int)numProgress.Value)));

            timeToSync = _timeToSync;
            HighlightMenuItem();
            DurationChanged?.Invoke(timeToSync);
        };
        this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
        ((System.ComponentModel.ISupportInitialize)(this.numProgress)).BeginInit();
        this.SuspendLayout();
        // 
        // ribbonBar3
        // 
        this.ribbonBar3.AutoOverflowEnabled = true;
        this.ribbonBar3.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
        this.btnSpeed});
        this.ribbonBar3.LicenseKey = Strings.Lookup("");
        this.ribbonBar3.Location = new System.Drawing.Point(9, 56);
        this.ribbonBar3.Name = Strings.Lookup("");
        this.ribbonBar3.Size = new System.Drawing.Size(132, 39);
        this.ribbonBar3.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
        this.ribbonBar3.TabIndex = 2;
        this.ribbonBar3.Text = Strings.Lookup("");
        this.ribbonBar3.TitleVisible = false;
        // 
        // btnSpeed
        // 
        this.btnSpeed.Name = Strings.Lookup("");
        this.btnSpeed.PopupWidth = 124;
        this.btnSpeed.Stretch = true;
        this.btnSpeed.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
        this.buttonX33,
        this.b42,
        this.b43,
        this.b44,
        this.b419,
        this.b420,
        this.b421,
        this.buttonX16,
        this.b413,
        this.b414,
        this.b415,
        this.b422,
        this.b423,
        this.b424,
        this.buttonX31,
        this.b11,
        this.b0,
        this.buttonItem52});
        this.btnSpeed.Text = Strings.Lookup("");
        // 
        // buttonX33
        // 
        this.buttonX33.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
        this.buttonX33.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
        this.buttonX33.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
        this.buttonX33.Font = new System.Drawing.Font(Strings.Lookup(""), 8.25F, System.Drawing.FontStyle.Bold);
        this.buttonX33.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(21)))), ((int)(((byte)(110)))));
        this.buttonX33.Name = Strings.Lookup("");
        this.buttonX33.PaddingBottom = 3;
        this.buttonX33.PaddingLeft = 10;
        this.buttonX33.PaddingTop = 3;
        this.buttonX33.SingleLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
        this.buttonX33.Text = Strings.Lookup("");
        this.buttonX33.Width = 77;
        // 
        // b42
        // 
        this.b42.Name = Strings.Lookup("");
        this.b42.OptionGroup = "1";
        this.b42.Stretch = true;
        this.b42.Text = Strings.Lookup("");
        // 
        // b43
        // 
        this.b43.Name = Strings.Lookup("");
        this.b43.OptionGroup = "1";
        this.b43.Stretch = true;
        this.b43.Text = Strings.Lookup("");
        // 
        // b44
        // 
        this.b44.Name = Strings.Lookup("");
        this.b44.OptionGroup = "1";
        this.b44.Stretch = true;
        this.b44.Text = Strings.Lookup("");
        // 
        // b419
        // 
        this.b419.Name = Strings.Lookup("");
        this.b419.OptionGroup = "1";
        this.b419.Stretch = true;
        this.b419.Text = Strings.Lookup("");
        // 
        // b420
        // 
        this.b420.Name = Strings.Lookup("");
        this.b420.OptionGroup = "1";
        this.b420.Stretch = true;
        this.b420.Text = Strings.Lookup("");
        // 
        // b421
        // 
        this.b421.Name = Strings.Lookup("");
        this.b421.OptionGroup = "1";
        this.b421.Stretch = true;
        this.b421.Text = Strings.Lookup("");
        // 
        // buttonX16
        // 
        this.buttonX16.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
        this.buttonX16.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
        this.buttonX16.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
        this.buttonX16.Font = new System.Drawing.Font(Strings.Lookup(""), 8.25F, System.Drawing.FontStyle.Bold);
        this.buttonX16.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(21)))), ((int)(((byte)(110)))));
        this.buttonX16.Name = Strings.Lookup("");
        this.buttonX16.PaddingBottom = 3;
        this.buttonX16.PaddingLeft = 10;
        this.buttonX16.PaddingTop = 3;
        this.buttonX16.SingleLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
        this.buttonX16.Text = Strings.Lookup("");
        this.buttonX16.Width = 77;
        // 
        // b413
        // 
        this.b413.Name = Strings.Lookup("");
        this.b413.OptionGroup = "1";
        this.b413.Stretch = true;
        this.b413.Text = Strings.Lookup("");
        // 
        // b414
        // 
        this.b414.Name = Strings.Lookup("");
        this.b414.OptionGroup = "1";
        this.b414.Stretch = true;
        this.b414.Text = Strings.Lookup("");
        // 
        // b415
        // 
        this.b415.Name = Strings.Lookup("");
        this.b415.OptionGroup = "1";
        this.b415.Stretch = true;
        this.b415.Text = Strings.Lookup("");
        // 
        // b422
        // 
        this.b422.Name = Strings.Lookup("");
        this.b422.OptionGroup = "1";
        this.b422.Stretch = true;
        this.b422.Text = Strings.Lookup("");
        // 
        // b423
        // 
        this.b423.Name = Strings.Lookup("");
        this.b423.OptionGroup = "1";
        this.b423.Stretch = true;
        this.b423.Text = Strings.Lookup("");
        // 
        // b424
        // 
        this.b424.Name = Strings.Lookup("");
        this.b424.OptionGroup = "1";
        this.b424.Stretch = true;
        this.b424.Text = Strings.Lookup("");
        // 
        // buttonX31
        // 
        this.buttonX31.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
        this.buttonX31.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
        this.buttonX31.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
        this.buttonX31.Font = new System.Drawing.Font(Strings.Lookup(""), 8.25F, System.Drawing.FontStyle.Bold);
        this.buttonX31.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(21)))), ((int)(((byte)(110)))));
        this.buttonX31.Name = Strings.Lookup("");
        this.buttonX31.PaddingBottom = 3;
        this.buttonX31.PaddingLeft = 10;
        this.buttonX31.PaddingTop = 3;
        this.buttonX31.SingleLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
        this.buttonX31.Text = Strings.Lookup("");
        this.buttonX31.Width = 77;
        // 
        // b11
        // 
        this.b11.Name = Strings.Lookup("");
        this.b11.OptionGroup = "1";
        this.b11.Stretch = true;
        this.b11.Text = Strings.Lookup("");
        // 
        // b0
        // 
        this.b0.Name = "b0";
        this.b0.OptionGroup = "1";
        this.b0.Stretch = true;
        this.b0.Text = Strings.Lookup("");
        this.b0.Visible = false;
        // 
        // buttonItem52
        // 
        this.buttonItem52.Name = Strings.Lookup("");
        this.buttonItem52.Stretch = true;
        this.buttonItem52.Text = Strings.Lookup("");
        this.buttonItem52.Visible = false;
        // 
        // numProgress
        // 
        this.numProgress.AlwaysInEditMode = true;
        appearance1.Image = ((System.Drawing.Image)(resources.GetObject(Strings.Lookup(""))));
        editorButton1.Appearance = appearance1;
        editorButton1.Width = 17;
        this.numProgress.ButtonsRight.Add(editorButton1);
        this.numProgress.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
        this.numProgress.Location = new System.Drawing.Point(0, 0);
        this.numProgress.MaskInput = Strings.Lookup("");
        this.numProgress.MaxValue = 99999;
        this.numProgress.MinValue = 1;
        this.numProgress.Name = Strings.Lookup("");
        this.numProgress.PromptChar = ' ';
        this.numProgress.Size = new System.Drawing.Size(83, 21);
        this.numProgress.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnMouseEnter;
        this.numProgress.TabIndex = 3;
        this.numProgress.Value = 1;
        // 
        // superTooltip1
        // 
        this.superTooltip1.AntiAlias = false;
        this.superTooltip1.LicenseKey = Strings.Lookup("");
        this.superTooltip1.PositionBelowControl = false;
        // 
        // ZoomControl
        // 
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.Color.Transparent;
        this.Controls.Add(this.numProgress);
        this.Controls.Add(this.ribbonBar3);
        this.Name = "frmAbout";
        Size = new System.Drawing.Size(200, 144);
        ((System.ComponentModel.ISupportInitialize)(this.numProgress)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
