using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Infragistics.Win.UltraWinEditors;

internal partial class TimeSpanEditor : ActivatableView
{
	public TimeSpanEditor()
	{
		InitializeComponent();
	}

	private System.TimeSpan GetSpan() => new System.TimeSpan((int)daysEditor.Value, (int)hoursEditor.Value, (int)minutesEditor.Value, 0);

	private void SetSpan(System.TimeSpan span, bool silent = false)
	{
		isUpdating = true;
		minutesEditor.Value = span.Minutes;
		hoursEditor.Value = span.Hours;
		daysEditor.Value = span.Days;
		isUpdating = false;
		if (!silent)
		{
			SpanChanged?.Invoke(GetSpan());
		}
	}

	internal System.TimeSpan Span
	{
		get => GetSpan();
		set => SetSpan(value, silent: true);
	}

	internal event SpanChangedHandler SpanChanged;

	private void MinutesValueChanged(object sender, System.EventArgs e)
	{
		if (!isUpdating)
		{
			SpanChanged?.Invoke(GetSpan());
		}
	}

	private void HoursValueChanged(object sender, System.EventArgs e)
	{
		int num = (int)hoursEditor.Value;
		if (num == 1)
		{
			num = (int)daysEditor.Value;
			if (num == 0)
			{
				hoursEditor.MinValue = 1;
			}
			else
			{
				hoursEditor.MinValue = 0;
			}
		}
		num = (int)hoursEditor.Value;
		if (num > 0)
		{
			daysEditor.MinValue = 0;
		}
		if (!isUpdating)
		{
			SpanChanged?.Invoke(GetSpan());
		}
	}

	private void DaysValueChanged(object sender, System.EventArgs e)
	{
		int num = (int)daysEditor.Value;
		if (num == 1)
		{
			num = (int)hoursEditor.Value;
			if (num == 0)
			{
				daysEditor.MinValue = 1;
			}
			else
			{
				daysEditor.MinValue = 0;
			}
		}
		if (!isUpdating)
		{
			SpanChanged?.Invoke(GetSpan());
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
		superTooltip.DefaultFont = new System.Drawing.Font("Tahoma", 8f);
		superTooltip.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
		superTooltip.MinimumTooltipSize = new System.Drawing.Size(150, 50);
		daysEditor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
		daysEditor.Location = new System.Drawing.Point(0, 0);
		daysEditor.MaskInput = "nn.nnn.nnn";
		daysEditor.MaxValue = 730;
		daysEditor.MinValue = 0;
		daysEditor.Name = "d";
		daysEditor.PromptChar = ' ';
		daysEditor.Size = new System.Drawing.Size(45, 20);
		daysEditor.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
		superTooltip.SetSuperTooltip(daysEditor, new DevComponents.DotNetBar.SuperTooltipInfo("", "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Lime, true, false, new System.Drawing.Size(0, 0)));
		daysEditor.TabIndex = 0;
		daysEditor.Value = 1;
		hoursEditor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
		hoursEditor.Location = new System.Drawing.Point(44, 0);
		hoursEditor.MaskInput = "nn";
		hoursEditor.MaxValue = 23;
		hoursEditor.MinValue = 0;
		hoursEditor.Name = "h";
		hoursEditor.PromptChar = ' ';
		hoursEditor.Size = new System.Drawing.Size(45, 20);
		hoursEditor.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
		superTooltip.SetSuperTooltip(hoursEditor, new DevComponents.DotNetBar.SuperTooltipInfo("", "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Lime, true, false, new System.Drawing.Size(0, 0)));
		hoursEditor.TabIndex = 1;
		minutesEditor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
		minutesEditor.Location = new System.Drawing.Point(87, 0);
		minutesEditor.MaskInput = "nn";
		minutesEditor.MaxValue = 59;
		minutesEditor.MinValue = 0;
		minutesEditor.Name = "m";
		minutesEditor.PromptChar = ' ';
		minutesEditor.Size = new System.Drawing.Size(45, 20);
		minutesEditor.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
		superTooltip.SetSuperTooltip(minutesEditor, new DevComponents.DotNetBar.SuperTooltipInfo("", "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Lime, true, false, new System.Drawing.Size(0, 0)));
		minutesEditor.TabIndex = 2;
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		BackColor = System.Drawing.Color.FromArgb(204, 210, 224);
		base.Controls.Add(minutesEditor);
		base.Controls.Add(hoursEditor);
		base.Controls.Add(daysEditor);
		Name = "TimeSpanEditor";
		Size = new System.Drawing.Size(132, 20);
		((System.ComponentModel.ISupportInitialize)daysEditor).EndInit();
		((System.ComponentModel.ISupportInitialize)hoursEditor).EndInit();
		((System.ComponentModel.ISupportInitialize)minutesEditor).EndInit();
		ResumeLayout(false);
		PerformLayout();
	}
}
