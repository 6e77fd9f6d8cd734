using System;
using System.ComponentModel;
using System.Drawing;
using System.Text.Json.Serialization;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Infragistics.Win.UltraWinEditors;

internal partial class DurationEditor : ActivatableView
{
	public DurationEditor()
	{
		InitializeComponent();
		Duration = DateTimeHelpers.Day;
	}

	private System.TimeSpan ReadDuration() => new System.TimeSpan((int)daysEditor.Value, (int)hoursEditor.Value, (int)minutesEditor.Value, 0);

	[JsonPropertyName("aipz")]
	public System.TimeSpan Duration
	{
		get
		{
			return duration;
		}
		set
		{
			duration = value;
			UpdateEditors();
		}
	}

	internal event DurationChangedHandler DurationChanged;

	private void UpdateEditors()
	{
		UpdateDays();
		UpdateHours();
		UpdateMinutes();
	}

	private void UpdateDays()
	{
		isUpdating = true;
		daysEditor.Value = duration.Days;
		isUpdating = false;
	}

	private void UpdateHours()
	{
		isUpdating = true;
		hoursEditor.Value = duration.Hours;
		isUpdating = false;
	}

	private void UpdateMinutes()
	{
		isUpdating = true;
		minutesEditor.Value = duration.Minutes;
		isUpdating = false;
	}

	private void MinutesValueChanged(object sender, System.EventArgs e)
	{
		if (isUpdating)
		{
			return;
		}
		isUpdating = true;
		int num = (int)minutesEditor.Value;
		if (num == 60)
		{
			num = (int)hoursEditor.Value;
			if (num < 23)
			{
				minutesEditor.Value = 0;
				hoursEditor.Value = (int)hoursEditor.Value + 1;
			}
			else
			{
				num = (int)daysEditor.Value;
				if (num < (int)daysEditor.MaxValue)
				{
					daysEditor.Value = (int)daysEditor.Value + 1;
					hoursEditor.Value = 0;
					minutesEditor.Value = 0;
				}
				else
				{
					hoursEditor.Value = 23;
					minutesEditor.Value = 59;
				}
			}
		}
		minutesEditor.Editor.ExitEditMode(true, true);
		minutesEditor.EndUpdate();
		isUpdating = false;
		duration = ReadDuration();
		DurationChanged?.Invoke(duration);
	}

	private void HoursValueChanged(object sender, System.EventArgs e)
	{
		if (isUpdating)
		{
			return;
		}
		isUpdating = true;
		int num = (int)hoursEditor.Value;
		if (num == 24)
		{
			num = (int)daysEditor.Value;
			if (num < (int)daysEditor.MaxValue)
			{
				daysEditor.Value = (int)daysEditor.Value + 1;
				hoursEditor.Value = 0;
			}
			else
			{
				hoursEditor.Value = 23;
			}
		}
		hoursEditor.Editor.ExitEditMode(true, true);
		hoursEditor.EndUpdate();
		isUpdating = false;
		duration = ReadDuration();
		DurationChanged?.Invoke(duration);
	}

	private void DaysValueChanged(object sender, System.EventArgs e)
	{
		if (!isUpdating)
		{
			daysEditor.Editor.ExitEditMode(true, true);
			daysEditor.EndUpdate();
			duration = ReadDuration();
			DurationChanged?.Invoke(duration);
		}
	}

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
		DevComponents.DotNetBar.SuperTooltipInfo daysTooltip = new DevComponents.DotNetBar.SuperTooltipInfo();
		DevComponents.DotNetBar.SuperTooltipInfo hoursTooltip = new DevComponents.DotNetBar.SuperTooltipInfo();
		DevComponents.DotNetBar.SuperTooltipInfo minutesTooltip = new DevComponents.DotNetBar.SuperTooltipInfo();
		superTooltip = new DevComponents.DotNetBar.SuperTooltip();
		daysEditor = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
		daysEditor.ValueChanged += DaysValueChanged;
		hoursEditor = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
		hoursEditor.ValueChanged += HoursValueChanged;
		minutesEditor = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
		minutesEditor.ValueChanged += MinutesValueChanged;
		((System.ComponentModel.ISupportInitialize)daysEditor).BeginInit();
		((System.ComponentModel.ISupportInitialize)hoursEditor).BeginInit();
		((System.ComponentModel.ISupportInitialize)minutesEditor).BeginInit();
		SuspendLayout();
		superTooltip.DefaultFont = new System.Drawing.Font("Arial ", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
		superTooltip.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
		superTooltip.MinimumTooltipSize = new System.Drawing.Size(150, 50);
		daysEditor.AutoSize = false;
		daysEditor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
		daysEditor.Location = new System.Drawing.Point(0, 0);
		daysEditor.MaskInput = "nn.nnn.nnn.nnn";
		daysEditor.MaximumSize = new System.Drawing.Size(45, 24);
		daysEditor.MaxValue = 730;
		daysEditor.MinValue = 0;
		daysEditor.Name = "d";
		daysEditor.PromptChar = ' ';
		daysEditor.Size = new System.Drawing.Size(45, 24);
		daysEditor.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
		daysTooltip.BodyText = "";
		daysTooltip.FooterVisible = false;
		daysTooltip.HeaderText = "";
		superTooltip.SetSuperTooltip(daysEditor, daysTooltip);
		daysEditor.TabIndex = 0;
		daysEditor.Value = 1;
		hoursEditor.AutoSize = false;
		hoursEditor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
		hoursEditor.Location = new System.Drawing.Point(44, 0);
		hoursEditor.MaskInput = "nn";
		hoursEditor.MaximumSize = new System.Drawing.Size(45, 24);
		hoursEditor.MaxValue = 24;
		hoursEditor.MinValue = 0;
		hoursEditor.Name = "h";
		hoursEditor.PromptChar = ' ';
		hoursEditor.Size = new System.Drawing.Size(45, 24);
		hoursEditor.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
		hoursTooltip.BodyText = "";
		hoursTooltip.FooterVisible = false;
		hoursTooltip.HeaderText = "";
		superTooltip.SetSuperTooltip(hoursEditor, hoursTooltip);
		hoursEditor.TabIndex = 1;
		minutesEditor.AutoSize = false;
		minutesEditor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
		minutesEditor.Location = new System.Drawing.Point(87, 0);
		minutesEditor.MaskInput = "nn";
		minutesEditor.MaximumSize = new System.Drawing.Size(45, 24);
		minutesEditor.MaxValue = 60;
		minutesEditor.MinValue = 0;
		minutesEditor.Name = "m";
		minutesEditor.PromptChar = ' ';
		minutesEditor.Size = new System.Drawing.Size(45, 24);
		minutesEditor.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
		minutesTooltip.BodyText = "";
		minutesTooltip.FooterVisible = false;
		minutesTooltip.HeaderText = "";
		superTooltip.SetSuperTooltip(minutesEditor, minutesTooltip);
		minutesEditor.TabIndex = 2;
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
		BackColor = System.Drawing.Color.Transparent;
		base.Controls.Add(minutesEditor);
		base.Controls.Add(hoursEditor);
		base.Controls.Add(daysEditor);
		Name = "DurationEditor";
		Size = new System.Drawing.Size(132, 24);
		((System.ComponentModel.ISupportInitialize)daysEditor).EndInit();
		((System.ComponentModel.ISupportInitialize)hoursEditor).EndInit();
		((System.ComponentModel.ISupportInitialize)minutesEditor).EndInit();
		ResumeLayout(false);
	}
}
