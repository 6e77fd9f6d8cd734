/*
 * A dialog for choosing an expiry either as a duration in days, hours, minutes and seconds or as
 * an absolute date. The caller sets Duration and ExpiresOn, then calls LoadValues to fill the
 * editors. Pressing OK runs ApplyValues, which reads every editor back, sets Mode from the checked
 * radio and stores the date as UTC. Both radios share one handler that enables only the chosen
 * panel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Label = System.Windows.Forms.Label;

internal class ExpiryDialog : TooltipHostForm
{
	public ExpiryDialog()
	{
		InitializeComponent();
		expiryDateEditor.DateTime = DateTime.Now.AddMonths(1);
		expiryDateEditor.MaskInput = DateTimeHelper.GetEditMask(AccessFlags2.All, false);
		expiryDateEditor.Value = expiryDateEditor.DateTime;
	}

	private void ApplyValues()
	{
		Mode = ((!durationRadio.Checked) ? SwitchState.Off : SwitchState.On);
		// Duration and ExpiresOn are both read whatever Mode is. The editor limits keep each part
		// in range, so days 1, hours 2, minutes 30 and seconds 0 give 1.02:30:00.
		Duration = new TimeSpan((int)daysEditor.Value, (int)hoursEditor.Value, (int)minutesEditor.Value, (int)secondsEditor.Value);
		ExpiresOn = MarketFormatting.ToUtcTime((DateTime)expiryDateEditor.Value);
		base.DialogResult = DialogResult.OK;
	}

	internal DateTime ExpiresOn
	{
		get;
		set;
	}

	internal TimeSpan Duration
	{
		get;
		set;
	}

	/// <summary>
	/// Call this after setting Duration and ExpiresOn and before showing the dialog, because
	/// ExpiresOn is expected in UTC and converted to local time here. Mode and the radio choice are
	/// not restored.
	/// </summary>
	internal void LoadValues()
	{
		daysEditor.Value = Duration.Days;
		hoursEditor.Value = Duration.Hours;
		minutesEditor.Value = Duration.Minutes;
		secondsEditor.Value = Duration.Seconds;
		expiryDateEditor.Value = MarketFormatting.ToLocalTime(ExpiresOn);
	}

	internal SwitchState Mode
	{
		get;
		private set;
	}

	private void OkButton_Click(object sender, EventArgs e)
	{
		ApplyValues();
		Close();
	}

	private void Radio_CheckedChanged(object sender, EventArgs e)
	{
		// Each panel follows its own radio's Checked state.
		durationPanel.Enabled = durationRadio.Checked;
		datePanel.Enabled = dateRadio.Checked;
	}

	protected override void Dispose(bool disposing)
	{
		try
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
		}
		finally
		{
			base.Dispose(disposing);
		}
	}

	private void InitializeComponent()
	{
		Infragistics.Win.Appearance appearance = new Infragistics.Win.Appearance();
		daysEditor = new UltraNumericEditor();
		hoursEditor = new UltraNumericEditor();
		minutesEditor = new UltraNumericEditor();
		secondsEditor = new UltraNumericEditor();
		expiryDateEditor = new UltraDateTimeEditor();
		cancelButton = new DevComponents.DotNetBar.ButtonX();
		cancelButton.Click += delegate
		{
			Close();
		};
		okButton = new DevComponents.DotNetBar.ButtonX();
		okButton.Click += OkButton_Click;
		durationPanel = new DevComponents.DotNetBar.Controls.GroupPanel();
		secondsLabel = new Label();
		minutesLabel = new Label();
		hoursLabel = new Label();
		daysLabel = new Label();
		durationRadio = new DevComponents.DotNetBar.Controls.CheckBoxX();
		durationRadio.CheckedChanged += Radio_CheckedChanged;
		datePanel = new DevComponents.DotNetBar.Controls.GroupPanel();
		dateRadio = new DevComponents.DotNetBar.Controls.CheckBoxX();
		dateRadio.CheckedChanged += Radio_CheckedChanged;
		((ISupportInitialize)daysEditor).BeginInit();
		((ISupportInitialize)hoursEditor).BeginInit();
		((ISupportInitialize)minutesEditor).BeginInit();
		((ISupportInitialize)secondsEditor).BeginInit();
		((ISupportInitialize)expiryDateEditor).BeginInit();
		durationPanel.SuspendLayout();
		datePanel.SuspendLayout();
		base.SuspendLayout();
		daysEditor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
		daysEditor.Location = new Point(61, 9);
		daysEditor.MaskInput = Strings.Lookup("");
		daysEditor.MaxValue = 1000;
		daysEditor.MinValue = 0;
		daysEditor.Name = Strings.Lookup("");
		daysEditor.Size = new Size(100, 21);
		daysEditor.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
		daysEditor.TabIndex = 0;
		hoursEditor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
		hoursEditor.Location = new Point(61, 37);
		hoursEditor.MaskInput = "nn";
		hoursEditor.MaxValue = 23;
		hoursEditor.MinValue = 0;
		hoursEditor.Name = Strings.Lookup("");
		hoursEditor.Size = new Size(100, 21);
		hoursEditor.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
		hoursEditor.TabIndex = 1;
		minutesEditor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
		minutesEditor.Location = new Point(61, 65);
		minutesEditor.MaskInput = "nn";
		minutesEditor.MaxValue = 59;
		minutesEditor.MinValue = 0;
		minutesEditor.Name = Strings.Lookup("");
		minutesEditor.Size = new Size(100, 21);
		minutesEditor.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
		minutesEditor.TabIndex = 2;
		secondsEditor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
		secondsEditor.Location = new Point(61, 92);
		secondsEditor.MaskInput = "nn";
		secondsEditor.MaxValue = 59;
		secondsEditor.MinValue = 0;
		secondsEditor.Name = Strings.Lookup("");
		secondsEditor.Size = new Size(100, 21);
		secondsEditor.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
		secondsEditor.TabIndex = 3;
		expiryDateEditor.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
		appearance.BackColor = Color.FromArgb(234, 242, 251);
		appearance.ForeColor = Color.FromArgb(0, 26, 137);
		expiryDateEditor.ButtonAppearance = appearance;
		expiryDateEditor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Borderless;
		expiryDateEditor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
		expiryDateEditor.Location = new Point(10, 11);
		expiryDateEditor.Name = Strings.Lookup("");
		expiryDateEditor.Size = new Size(151, 19);
		expiryDateEditor.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
		expiryDateEditor.TabIndex = 16;
		expiryDateEditor.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
		expiryDateEditor.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
		cancelButton.AccessibleRole = AccessibleRole.PushButton;
		cancelButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
		cancelButton.BackColor = Color.Transparent;
		cancelButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
		cancelButton.DialogResult = DialogResult.Cancel;
		cancelButton.Location = new Point(111, 247);
		cancelButton.Name = Strings.Lookup("");
		cancelButton.Size = new Size(74, 25);
		cancelButton.TabIndex = 18;
		cancelButton.Text = Strings.Lookup("");
		okButton.AccessibleRole = AccessibleRole.PushButton;
		okButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
		okButton.BackColor = Color.Transparent;
		okButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
		okButton.DialogResult = DialogResult.OK;
		okButton.Location = new Point(31, 247);
		okButton.Name = Strings.Lookup("");
		okButton.Size = new Size(74, 25);
		okButton.TabIndex = 17;
		okButton.Text = Strings.Lookup("");
		durationPanel.BackColor = Color.Transparent;
		durationPanel.CanvasColor = SystemColors.Control;
		durationPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
		durationPanel.Controls.Add(secondsLabel);
		durationPanel.Controls.Add(minutesLabel);
		durationPanel.Controls.Add(hoursLabel);
		durationPanel.Controls.Add(daysLabel);
		durationPanel.Controls.Add(hoursEditor);
		durationPanel.Controls.Add(daysEditor);
		durationPanel.Controls.Add(secondsEditor);
		durationPanel.Controls.Add(minutesEditor);
		durationPanel.Location = new Point(9, 35);
		durationPanel.Name = "p1";
		durationPanel.Size = new Size(176, 127);
		durationPanel.Style.BackColor = Color.FromArgb(160, 255, 255, 255);
		durationPanel.Style.BackColor2 = Color.FromArgb(160, 255, 255, 255);
		durationPanel.Style.BackColorGradientAngle = 90;
		durationPanel.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
		durationPanel.Style.BorderBottomWidth = 1;
		durationPanel.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
		durationPanel.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
		durationPanel.Style.BorderLeftWidth = 1;
		durationPanel.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
		durationPanel.Style.BorderRightWidth = 1;
		durationPanel.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
		durationPanel.Style.BorderTopWidth = 1;
		durationPanel.Style.CornerDiameter = 4;
		durationPanel.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
		durationPanel.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
		durationPanel.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
		durationPanel.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
		durationPanel.TabIndex = 19;
		secondsLabel.AutoSize = true;
		secondsLabel.BackColor = Color.Transparent;
		secondsLabel.Location = new Point(7, 97);
		secondsLabel.Name = Strings.Lookup("");
		secondsLabel.Size = new Size(52, 13);
		secondsLabel.TabIndex = 7;
		secondsLabel.Text = Strings.Lookup("");
		minutesLabel.AutoSize = true;
		minutesLabel.BackColor = Color.Transparent;
		minutesLabel.Location = new Point(7, 69);
		minutesLabel.Name = Strings.Lookup("");
		minutesLabel.Size = new Size(47, 13);
		minutesLabel.TabIndex = 6;
		minutesLabel.Text = Strings.Lookup("");
		hoursLabel.AutoSize = true;
		hoursLabel.BackColor = Color.Transparent;
		hoursLabel.Location = new Point(7, 41);
		hoursLabel.Name = Strings.Lookup("");
		hoursLabel.Size = new Size(38, 13);
		hoursLabel.TabIndex = 5;
		hoursLabel.Text = Strings.Lookup("");
		daysLabel.AutoSize = true;
		daysLabel.BackColor = Color.Transparent;
		daysLabel.Location = new Point(7, 13);
		daysLabel.Name = Strings.Lookup("");
		daysLabel.Size = new Size(34, 13);
		daysLabel.TabIndex = 4;
		daysLabel.Text = Strings.Lookup("");
		durationRadio.AutoSize = true;
		durationRadio.BackColor = Color.Transparent;
		durationRadio.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
		durationRadio.Checked = true;
		durationRadio.CheckState = CheckState.Checked;
		durationRadio.CheckValue = "Y";
		durationRadio.Location = new Point(9, 12);
		durationRadio.Name = Strings.Lookup("");
		durationRadio.TabIndex = 20;
		durationRadio.Text = Strings.Lookup("");
		datePanel.BackColor = Color.Transparent;
		datePanel.CanvasColor = SystemColors.Control;
		datePanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
		datePanel.Controls.Add(expiryDateEditor);
		datePanel.Enabled = false;
		datePanel.Location = new Point(9, 191);
		datePanel.Name = "p2";
		datePanel.Size = new Size(176, 48);
		datePanel.Style.BackColor = Color.FromArgb(160, 255, 255, 255);
		datePanel.Style.BackColor2 = Color.FromArgb(160, 255, 255, 255);
		datePanel.Style.BackColorGradientAngle = 90;
		datePanel.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
		datePanel.Style.BorderBottomWidth = 1;
		datePanel.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
		datePanel.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
		datePanel.Style.BorderLeftWidth = 1;
		datePanel.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
		datePanel.Style.BorderRightWidth = 1;
		datePanel.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
		datePanel.Style.BorderTopWidth = 1;
		datePanel.Style.CornerDiameter = 4;
		datePanel.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
		datePanel.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
		datePanel.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
		datePanel.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
		datePanel.TabIndex = 21;
		dateRadio.AutoSize = true;
		dateRadio.BackColor = Color.Transparent;
		dateRadio.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
		dateRadio.Location = new Point(9, 168);
		dateRadio.Name = Strings.Lookup("");
		dateRadio.TabIndex = 22;
		dateRadio.Text = Strings.Lookup("");
		base.AutoScaleMode = AutoScaleMode.Font;
		base.ClientSize = new Size(194, 281);
		base.Controls.Add(dateRadio);
		base.Controls.Add(datePanel);
		base.Controls.Add(durationRadio);
		base.Controls.Add(durationPanel);
		base.Controls.Add(cancelButton);
		base.Controls.Add(okButton);
		base.Name = Strings.Lookup("");
		base.StartPosition = FormStartPosition.CenterParent;
		base.Text = Strings.Lookup("");
		((ISupportInitialize)daysEditor).EndInit();
		((ISupportInitialize)hoursEditor).EndInit();
		((ISupportInitialize)minutesEditor).EndInit();
		((ISupportInitialize)secondsEditor).EndInit();
		((ISupportInitialize)expiryDateEditor).EndInit();
		durationPanel.ResumeLayout(false);
		durationPanel.PerformLayout();
		datePanel.ResumeLayout(false);
		datePanel.PerformLayout();
		base.ResumeLayout(false);
	}

	private IContainer components = null;

	private UltraNumericEditor daysEditor;

	private UltraNumericEditor secondsEditor;

	private UltraNumericEditor minutesEditor;

	private UltraNumericEditor hoursEditor;

	private UltraDateTimeEditor expiryDateEditor;

	private DevComponents.DotNetBar.Controls.GroupPanel durationPanel;

	private DevComponents.DotNetBar.ButtonX cancelButton;

	private DevComponents.DotNetBar.ButtonX okButton;

	private Label secondsLabel;

	private Label minutesLabel;

	private Label hoursLabel;

	private Label daysLabel;

	private DevComponents.DotNetBar.Controls.CheckBoxX durationRadio;

	private DevComponents.DotNetBar.Controls.CheckBoxX dateRadio;

	private DevComponents.DotNetBar.Controls.GroupPanel datePanel;
}
