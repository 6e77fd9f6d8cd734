using System;
using System.Drawing;
using System.Windows.Forms;
using Label = System.Windows.Forms.Label;

internal partial class DateTimeDialog
{
    internal void SetDateTime(DateTime H)
    {
        H = MarketFormatting.ToLocalTime(H);
        dateEditor.DateTime = H;
        timeEditor.DateTime = H;
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool p)
    {
        if (p && components != null)
            components.Dispose();
        base.Dispose(p);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        var editorButton170 = new Infragistics.Win.UltraWinEditors.EditorButton(Strings.Lookup(""));
        var appearance44 = new Infragistics.Win.Appearance();
        var editorButton171 = new Infragistics.Win.UltraWinEditors.EditorButton(Strings.Lookup(""));
        var appearance45 = new Infragistics.Win.Appearance();
        var editorButton172 = new Infragistics.Win.UltraWinEditors.EditorButton(Strings.Lookup(""));
        var appearance46 = new Infragistics.Win.Appearance();
        var editorButton173 = new Infragistics.Win.UltraWinEditors.EditorButton(Strings.Lookup(""));
        var appearance47 = new Infragistics.Win.Appearance();
        var editorButton174 = new Infragistics.Win.UltraWinEditors.EditorButton(Strings.Lookup(""));
        var appearance48 = new Infragistics.Win.Appearance();
        var editorButton175 = new Infragistics.Win.UltraWinEditors.EditorButton(Strings.Lookup(""));
        var appearance49 = new Infragistics.Win.Appearance();
        cancelButton = new DevComponents.DotNetBar.ButtonX();
        cancelButton.Click += OnCancelClick;
        okButton = new DevComponents.DotNetBar.ButtonX();
        okButton.Click += OnOkClick;
        timeZoneLabel = new Label();
        dateLabel = new Label();
        dateEditor = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
        dateEditor.EditorButtonClick += OnDateButtonClick;
        timeEditor = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
        timeEditor.EditorButtonClick += OnTimeButtonClick;
        timeLabel = new Label();
        timeZoneEditor = new Infragistics.Win.UltraWinEditors.UltraTimeZoneEditor();
        ((System.ComponentModel.ISupportInitialize)dateEditor).BeginInit();
        ((System.ComponentModel.ISupportInitialize)timeEditor).BeginInit();
        ((System.ComponentModel.ISupportInitialize)timeZoneEditor).BeginInit();
        SuspendLayout();
        cancelButton.AccessibleRole = AccessibleRole.PushButton;
        cancelButton.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
        cancelButton.BackColor = Color.Transparent;
        cancelButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
        cancelButton.DialogResult = DialogResult.Cancel;
        cancelButton.Location = new Point(213, 96);
        cancelButton.Name = Strings.Lookup("");
        cancelButton.Size = new Size(74, 25);
        cancelButton.TabIndex = 8;
        cancelButton.Text = Strings.Lookup("");
        okButton.AccessibleRole = AccessibleRole.PushButton;
        okButton.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
        okButton.BackColor = Color.Transparent;
        okButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
        okButton.DialogResult = DialogResult.OK;
        okButton.Location = new Point(133, 96);
        okButton.Name = Strings.Lookup("");
        okButton.Size = new Size(74, 25);
        okButton.TabIndex = 7;
        okButton.Text = Strings.Lookup("");
        timeZoneLabel.AutoSize = true;
        timeZoneLabel.BackColor = Color.Transparent;
        timeZoneLabel.Location = new Point(12, 15);
        timeZoneLabel.Name = Strings.Lookup("");
        timeZoneLabel.Size = new Size(61, 13);
        timeZoneLabel.TabIndex = 10;
        timeZoneLabel.Text = Strings.Lookup("");
        dateLabel.AutoSize = true;
        dateLabel.BackColor = Color.Transparent;
        dateLabel.Location = new Point(12, 43);
        dateLabel.Name = Strings.Lookup("");
        dateLabel.Size = new Size(58, 13);
        dateLabel.TabIndex = 11;
        dateLabel.Text = Strings.Lookup("");
        appearance44.FontData.Name = Strings.Lookup("");
        appearance44.FontData.SizeInPoints = 13f;
        appearance44.TextHAlignAsString = Strings.Lookup("");
        appearance44.TextVAlignAsString = Strings.Lookup("");
        editorButton170.Appearance = appearance44;
        editorButton170.Key = Strings.Lookup("");
        editorButton170.Text = "~";
        editorButton170.Width = 19;
        appearance45.FontData.Name = Strings.Lookup("");
        appearance45.FontData.SizeInPoints = 12f;
        appearance45.TextHAlignAsString = Strings.Lookup("");
        appearance45.TextVAlignAsString = Strings.Lookup("");
        editorButton171.Appearance = appearance45;
        editorButton171.Key = Strings.Lookup("");
        editorButton171.Text = "+";
        editorButton171.Width = 19;
        appearance46.FontData.Name = Strings.Lookup("");
        appearance46.FontData.SizeInPoints = 13f;
        appearance46.TextHAlignAsString = Strings.Lookup("");
        appearance46.TextVAlignAsString = Strings.Lookup("");
        editorButton172.Appearance = appearance46;
        editorButton172.Key = Strings.Lookup("");
        editorButton172.Text = "�";
        editorButton172.Width = 19;
        dateEditor.ButtonsRight.Add(editorButton170);
        dateEditor.ButtonsRight.Add(editorButton171);
        dateEditor.ButtonsRight.Add(editorButton172);
        dateEditor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
        dateEditor.Location = new Point(79, 39);
        dateEditor.Name = Strings.Lookup("");
        dateEditor.Size = new Size(208, 21);
        dateEditor.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
        dateEditor.TabIndex = 12;
        appearance47.FontData.Name = Strings.Lookup("");
        appearance47.FontData.SizeInPoints = 13f;
        appearance47.TextHAlignAsString = Strings.Lookup("");
        appearance47.TextVAlignAsString = Strings.Lookup("");
        editorButton173.Appearance = appearance47;
        editorButton173.Key = Strings.Lookup("");
        editorButton173.Text = "~";
        editorButton173.Width = 19;
        appearance48.FontData.Name = Strings.Lookup("");
        appearance48.FontData.SizeInPoints = 12f;
        appearance48.TextHAlignAsString = Strings.Lookup("");
        appearance48.TextVAlignAsString = Strings.Lookup("");
        editorButton174.Appearance = appearance48;
        editorButton174.Key = Strings.Lookup("");
        editorButton174.Text = "+";
        editorButton174.Width = 19;
        appearance49.FontData.Name = Strings.Lookup("");
        appearance49.FontData.SizeInPoints = 13f;
        appearance49.TextHAlignAsString = Strings.Lookup("");
        appearance49.TextVAlignAsString = Strings.Lookup("");
        editorButton175.Appearance = appearance49;
        editorButton175.Key = Strings.Lookup("");
        editorButton175.Text = "�";
        editorButton175.Width = 19;
        timeEditor.ButtonsRight.Add(editorButton173);
        timeEditor.ButtonsRight.Add(editorButton174);
        timeEditor.ButtonsRight.Add(editorButton175);
        timeEditor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
        timeEditor.DropDownButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnMouseEnter;
        timeEditor.Location = new Point(79, 66);
        timeEditor.Name = Strings.Lookup("");
        timeEditor.Size = new Size(208, 21);
        timeEditor.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
        timeEditor.TabIndex = 13;
        timeLabel.AutoSize = true;
        timeLabel.BackColor = Color.Transparent;
        timeLabel.Location = new Point(12, 70);
        timeLabel.Name = Strings.Lookup("");
        timeLabel.Size = new Size(58, 13);
        timeLabel.TabIndex = 14;
        timeLabel.Text = Strings.Lookup("");
        timeZoneEditor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
        timeZoneEditor.Location = new Point(79, 12);
        timeZoneEditor.Name = "TZ";
        timeZoneEditor.Size = new Size(208, 21);
        timeZoneEditor.TabIndex = 21;
        AcceptButton = okButton;
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = cancelButton;
        this.ClientSize = new Size(297, 133);
        this.Controls.Add(timeZoneEditor);
        this.Controls.Add(timeLabel);
        this.Controls.Add(timeEditor);
        this.Controls.Add(dateEditor);
        this.Controls.Add(dateLabel);
        this.Controls.Add(timeZoneLabel);
        this.Controls.Add(cancelButton);
        this.Controls.Add(okButton);
        Name = Strings.Lookup("");
        Text = Strings.Lookup("");
        ((System.ComponentModel.ISupportInitialize)dateEditor).EndInit();
        ((System.ComponentModel.ISupportInitialize)timeEditor).EndInit();
        ((System.ComponentModel.ISupportInitialize)timeZoneEditor).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion
}
