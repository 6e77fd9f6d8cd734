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

	private System.TimeSpan GetSpan() => new System.TimeSpan((int)frp.Value, (int)frq.Value, (int)frr.Value, 0);

	private void SetSpan(System.TimeSpan span, bool silent = false)
	{
		frl = true;
		frr.Value = span.Minutes;
		frq.Value = span.Hours;
		frp.Value = span.Days;
		frl = false;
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
		if (!frl)
		{
			SpanChanged?.Invoke(GetSpan());
		}
	}

	private void HoursValueChanged(object sender, System.EventArgs e)
	{
		int num = (int)frq.Value;
		if (num == 1)
		{
			num = (int)frp.Value;
			if (num == 0)
			{
				frq.MinValue = 1;
			}
			else
			{
				frq.MinValue = 0;
			}
		}
		num = (int)frq.Value;
		if (num > 0)
		{
			frp.MinValue = 0;
		}
		if (!frl)
		{
			SpanChanged?.Invoke(GetSpan());
		}
	}

	private void DaysValueChanged(object sender, System.EventArgs e)
	{
		int num = (int)frp.Value;
		if (num == 1)
		{
			num = (int)frq.Value;
			if (num == 0)
			{
				frp.MinValue = 1;
			}
			else
			{
				frp.MinValue = 0;
			}
		}
		if (!frl)
		{
			SpanChanged?.Invoke(GetSpan());
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && frn != null)
		{
			frn.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		fro = new DevComponents.DotNetBar.SuperTooltip();
		frp = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
		frp.ValueChanged += DaysValueChanged;
		frq = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
		frq.ValueChanged += HoursValueChanged;
		frr = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
		frr.ValueChanged += MinutesValueChanged;
		((System.ComponentModel.ISupportInitialize)frp).BeginInit();
		((System.ComponentModel.ISupportInitialize)frq).BeginInit();
		((System.ComponentModel.ISupportInitialize)frr).BeginInit();
		SuspendLayout();
		fro.DefaultFont = new System.Drawing.Font("Tahoma", 8f);
		fro.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
		fro.MinimumTooltipSize = new System.Drawing.Size(150, 50);
		frp.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
		frp.Location = new System.Drawing.Point(0, 0);
		frp.MaskInput = "nn.nnn.nnn";
		frp.MaxValue = 730;
		frp.MinValue = 0;
		frp.Name = "d";
		frp.PromptChar = ' ';
		frp.Size = new System.Drawing.Size(45, 20);
		frp.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
		fro.SetSuperTooltip(frp, new DevComponents.DotNetBar.SuperTooltipInfo("", "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Lime, true, false, new System.Drawing.Size(0, 0)));
		frp.TabIndex = 0;
		frp.Value = 1;
		frq.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
		frq.Location = new System.Drawing.Point(44, 0);
		frq.MaskInput = "nn";
		frq.MaxValue = 23;
		frq.MinValue = 0;
		frq.Name = "h";
		frq.PromptChar = ' ';
		frq.Size = new System.Drawing.Size(45, 20);
		frq.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
		fro.SetSuperTooltip(frq, new DevComponents.DotNetBar.SuperTooltipInfo("", "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Lime, true, false, new System.Drawing.Size(0, 0)));
		frq.TabIndex = 1;
		frr.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
		frr.Location = new System.Drawing.Point(87, 0);
		frr.MaskInput = "nn";
		frr.MaxValue = 59;
		frr.MinValue = 0;
		frr.Name = "m";
		frr.PromptChar = ' ';
		frr.Size = new System.Drawing.Size(45, 20);
		frr.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
		fro.SetSuperTooltip(frr, new DevComponents.DotNetBar.SuperTooltipInfo("", "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Lime, true, false, new System.Drawing.Size(0, 0)));
		frr.TabIndex = 2;
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		BackColor = System.Drawing.Color.FromArgb(204, 210, 224);
		base.Controls.Add(frr);
		base.Controls.Add(frq);
		base.Controls.Add(frp);
		Name = "TimeSpanEditor";
		Size = new System.Drawing.Size(132, 20);
		((System.ComponentModel.ISupportInitialize)frp).EndInit();
		((System.ComponentModel.ISupportInitialize)frq).EndInit();
		((System.ComponentModel.ISupportInitialize)frr).EndInit();
		ResumeLayout(false);
		PerformLayout();
	}
}
