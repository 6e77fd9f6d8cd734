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

	private System.TimeSpan ReadDuration() => new System.TimeSpan((int)fsh.Value, (int)fsi.Value, (int)fsj.Value, 0);

	[JsonPropertyName("aipz")]
	public System.TimeSpan Duration
	{
		get
		{
			return fsd;
		}
		set
		{
			fsd = value;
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
		fsc = true;
		fsh.Value = fsd.Days;
		fsc = false;
	}

	private void UpdateHours()
	{
		fsc = true;
		fsi.Value = fsd.Hours;
		fsc = false;
	}

	private void UpdateMinutes()
	{
		fsc = true;
		fsj.Value = fsd.Minutes;
		fsc = false;
	}

	private void MinutesValueChanged(object sender, System.EventArgs e)
	{
		if (fsc)
		{
			return;
		}
		fsc = true;
		int num = (int)fsj.Value;
		if (num == 60)
		{
			num = (int)fsi.Value;
			if (num < 23)
			{
				fsj.Value = 0;
				fsi.Value = (int)fsi.Value + 1;
			}
			else
			{
				num = (int)fsh.Value;
				if (num < (int)fsh.MaxValue)
				{
					fsh.Value = (int)fsh.Value + 1;
					fsi.Value = 0;
					fsj.Value = 0;
				}
				else
				{
					fsi.Value = 23;
					fsj.Value = 59;
				}
			}
		}
		fsj.Editor.ExitEditMode(true, true);
		fsj.EndUpdate();
		fsc = false;
		fsd = ReadDuration();
		DurationChanged?.Invoke(fsd);
	}

	private void HoursValueChanged(object sender, System.EventArgs e)
	{
		if (fsc)
		{
			return;
		}
		fsc = true;
		int num = (int)fsi.Value;
		if (num == 24)
		{
			num = (int)fsh.Value;
			if (num < (int)fsh.MaxValue)
			{
				fsh.Value = (int)fsh.Value + 1;
				fsi.Value = 0;
			}
			else
			{
				fsi.Value = 23;
			}
		}
		fsi.Editor.ExitEditMode(true, true);
		fsi.EndUpdate();
		fsc = false;
		fsd = ReadDuration();
		DurationChanged?.Invoke(fsd);
	}

	private void DaysValueChanged(object sender, System.EventArgs e)
	{
		if (!fsc)
		{
			fsh.Editor.ExitEditMode(true, true);
			fsh.EndUpdate();
			fsd = ReadDuration();
			DurationChanged?.Invoke(fsd);
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && fsf != null)
		{
			fsf.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		DevComponents.DotNetBar.SuperTooltipInfo daysTooltip = new DevComponents.DotNetBar.SuperTooltipInfo();
		DevComponents.DotNetBar.SuperTooltipInfo hoursTooltip = new DevComponents.DotNetBar.SuperTooltipInfo();
		DevComponents.DotNetBar.SuperTooltipInfo minutesTooltip = new DevComponents.DotNetBar.SuperTooltipInfo();
		fsg = new DevComponents.DotNetBar.SuperTooltip();
		fsh = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
		fsh.ValueChanged += DaysValueChanged;
		fsi = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
		fsi.ValueChanged += HoursValueChanged;
		fsj = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
		fsj.ValueChanged += MinutesValueChanged;
		((System.ComponentModel.ISupportInitialize)fsh).BeginInit();
		((System.ComponentModel.ISupportInitialize)fsi).BeginInit();
		((System.ComponentModel.ISupportInitialize)fsj).BeginInit();
		SuspendLayout();
		fsg.DefaultFont = new System.Drawing.Font("Arial ", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
		fsg.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
		fsg.MinimumTooltipSize = new System.Drawing.Size(150, 50);
		fsh.AutoSize = false;
		fsh.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
		fsh.Location = new System.Drawing.Point(0, 0);
		fsh.MaskInput = "nn.nnn.nnn.nnn";
		fsh.MaximumSize = new System.Drawing.Size(45, 24);
		fsh.MaxValue = 730;
		fsh.MinValue = 0;
		fsh.Name = "d";
		fsh.PromptChar = ' ';
		fsh.Size = new System.Drawing.Size(45, 24);
		fsh.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
		daysTooltip.BodyText = "";
		daysTooltip.FooterVisible = false;
		daysTooltip.HeaderText = "";
		fsg.SetSuperTooltip(fsh, daysTooltip);
		fsh.TabIndex = 0;
		fsh.Value = 1;
		fsi.AutoSize = false;
		fsi.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
		fsi.Location = new System.Drawing.Point(44, 0);
		fsi.MaskInput = "nn";
		fsi.MaximumSize = new System.Drawing.Size(45, 24);
		fsi.MaxValue = 24;
		fsi.MinValue = 0;
		fsi.Name = "h";
		fsi.PromptChar = ' ';
		fsi.Size = new System.Drawing.Size(45, 24);
		fsi.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
		hoursTooltip.BodyText = "";
		hoursTooltip.FooterVisible = false;
		hoursTooltip.HeaderText = "";
		fsg.SetSuperTooltip(fsi, hoursTooltip);
		fsi.TabIndex = 1;
		fsj.AutoSize = false;
		fsj.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
		fsj.Location = new System.Drawing.Point(87, 0);
		fsj.MaskInput = "nn";
		fsj.MaximumSize = new System.Drawing.Size(45, 24);
		fsj.MaxValue = 60;
		fsj.MinValue = 0;
		fsj.Name = "m";
		fsj.PromptChar = ' ';
		fsj.Size = new System.Drawing.Size(45, 24);
		fsj.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
		minutesTooltip.BodyText = "";
		minutesTooltip.FooterVisible = false;
		minutesTooltip.HeaderText = "";
		fsg.SetSuperTooltip(fsj, minutesTooltip);
		fsj.TabIndex = 2;
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
		BackColor = System.Drawing.Color.Transparent;
		base.Controls.Add(fsj);
		base.Controls.Add(fsi);
		base.Controls.Add(fsh);
		Name = "DurationEditor";
		Size = new System.Drawing.Size(132, 24);
		((System.ComponentModel.ISupportInitialize)fsh).EndInit();
		((System.ComponentModel.ISupportInitialize)fsi).EndInit();
		((System.ComponentModel.ISupportInitialize)fsj).EndInit();
		ResumeLayout(false);
	}
}
