using System;
using System.Drawing;
using System.Windows.Forms;
using Label = System.Windows.Forms.Label;

internal partial class DateTimeDialog
{
    internal void SetDateTime(DateTime H)
    {
        MarketFormatting.ToLocalTime(H);
        flm.DateTime = H;
        fll.DateTime = H;
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool p)
    {
        if (p && fli != null)
            fli.Dispose();
        base.Dispose(p);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void fly()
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
        flj = new DevComponents.DotNetBar.ButtonX();
        flj.Click += flt;
        flk = new DevComponents.DotNetBar.ButtonX();
        flk.Click += fls;
        flo = new Label();
        fln = new Label();
        flm = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
        flm.EditorButtonClick += flx;
        fll = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
        fll.EditorButtonClick += flw;
        flp = new Label();
        flq = new Infragistics.Win.UltraWinEditors.UltraTimeZoneEditor();
        ((System.ComponentModel.ISupportInitialize)flm).BeginInit();
        ((System.ComponentModel.ISupportInitialize)fll).BeginInit();
        ((System.ComponentModel.ISupportInitialize)flq).BeginInit();
        SuspendLayout();
        flj.AccessibleRole = AccessibleRole.PushButton;
        flj.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
        flj.BackColor = Color.Transparent;
        flj.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
        flj.DialogResult = DialogResult.Cancel;
        flj.Location = new Point(213, 96);
        flj.Name = Strings.Lookup("");
        flj.Size = new Size(74, 25);
        flj.TabIndex = 8;
        flj.Text = Strings.Lookup("");
        flk.AccessibleRole = AccessibleRole.PushButton;
        flk.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
        flk.BackColor = Color.Transparent;
        flk.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
        flk.DialogResult = DialogResult.OK;
        flk.Location = new Point(133, 96);
        flk.Name = Strings.Lookup("");
        flk.Size = new Size(74, 25);
        flk.TabIndex = 7;
        flk.Text = Strings.Lookup("");
        flo.AutoSize = true;
        flo.BackColor = Color.Transparent;
        flo.Location = new Point(12, 15);
        flo.Name = Strings.Lookup("");
        flo.Size = new Size(61, 13);
        flo.TabIndex = 10;
        flo.Text = Strings.Lookup("");
        fln.AutoSize = true;
        fln.BackColor = Color.Transparent;
        fln.Location = new Point(12, 43);
        fln.Name = Strings.Lookup("");
        fln.Size = new Size(58, 13);
        fln.TabIndex = 11;
        fln.Text = Strings.Lookup("");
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
        flm.ButtonsRight.Add(editorButton170);
        flm.ButtonsRight.Add(editorButton171);
        flm.ButtonsRight.Add(editorButton172);
        flm.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
        flm.Location = new Point(79, 39);
        flm.Name = Strings.Lookup("");
        flm.Size = new Size(208, 21);
        flm.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
        flm.TabIndex = 12;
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
        fll.ButtonsRight.Add(editorButton173);
        fll.ButtonsRight.Add(editorButton174);
        fll.ButtonsRight.Add(editorButton175);
        fll.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
        fll.DropDownButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnMouseEnter;
        fll.Location = new Point(79, 66);
        fll.Name = Strings.Lookup("");
        fll.Size = new Size(208, 21);
        fll.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
        fll.TabIndex = 13;
        flp.AutoSize = true;
        flp.BackColor = Color.Transparent;
        flp.Location = new Point(12, 70);
        flp.Name = Strings.Lookup("");
        flp.Size = new Size(58, 13);
        flp.TabIndex = 14;
        flp.Text = Strings.Lookup("");
        flq.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
        flq.Location = new Point(79, 12);
        flq.Name = "TZ";
        flq.Size = new Size(208, 21);
        flq.TabIndex = 21;
        AcceptButton = flk;
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = flj;
        this.ClientSize = new Size(297, 133);
        this.Controls.Add(flq);
        this.Controls.Add(flp);
        this.Controls.Add(fll);
        this.Controls.Add(flm);
        this.Controls.Add(fln);
        this.Controls.Add(flo);
        this.Controls.Add(flj);
        this.Controls.Add(flk);
        Name = Strings.Lookup("");
        Text = Strings.Lookup("");
        ((System.ComponentModel.ISupportInitialize)flm).EndInit();
        ((System.ComponentModel.ISupportInitialize)fll).EndInit();
        ((System.ComponentModel.ISupportInitialize)flq).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion
}
