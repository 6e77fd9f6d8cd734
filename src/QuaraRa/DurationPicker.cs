/*
 * A duration selector control that keeps three views of one TimeSpan in step: a read-only combo
 * showing the text, a popup menu of preset buttons, and a slider whose unit is hours, days or
 * weeks depending on the duration's size. Setting Duration refreshes the preset check marks and
 * then the slider. Slider drags and preset clicks write back into the same field and raise
 * DurationChanged. The isUpdating flag is raised while the code itself changes controls, so the
 * slider's ValueChanged handler skips its own work during those updates.
 */
using Infragistics.Win.UltraWinEditors;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System.Windows.Forms;
using System.Drawing;

namespace QuaraRa
{
	using Slider = DevComponents.DotNetBar.Controls.Slider;

	internal partial class DurationPicker
		: ActivatableView
	{

		public DurationPicker()
		{
			// The slider's ValueChanged handler is wired inside InitializeComponent, so the flag
			// keeps its initial Value = 1 from rewriting the duration.
			isUpdating = true;
			InitializeComponent();
			isUpdating = false;
			durationCombo.BeforeDropDown += (object sender, System.ComponentModel.CancelEventArgs e) => {

				// Opening the combo exits edit mode and pops up the preset menu 22 pixels below
				// the control's origin; IsPopupOpen is cleared again in PresetsButton_PopupClose.
				durationCombo.Editor.ExitEditMode(true, false);
				presetsButton.Popup(((System.Windows.Forms.Control)this).PointToScreen(new System.Drawing.Point(0, 22)));
				AppInstance.IsPopupOpen = true;
			};
			for (int i = 0, last = presetsButton.SubItems.Count - 1; i <= last; i++)
			{
				if (presetsButton.SubItems[i] is ButtonItem)
				{
					((ButtonItem)presetsButton.SubItems[i]).Click += (object sender, System.EventArgs e) => {
						// The chosen text is parsed back into a TimeSpan, so a preset's caption
						// must be a form that ParseDurationCode accepts.
						durationCombo.Text = ((ButtonItem)sender).Text;
						duration = TextFormatter.ParseDurationCode(durationCombo.Text);
						presetsButton.ClosePopup();
						UpdateSlider();

						if (!isUpdating)
						{
							DurationChanged?.Invoke(duration);
						}
					};

				}
			}
			// This goes through the property setter rather than the field, so the combo text,
			// check marks and slider all show the default.
			this.Duration = DateTimeHelpers.ThirtyDays;
		}

		internal event System.Action<System.TimeSpan> DurationChanged;
		[System.Text.Json.Serialization.JsonPropertyName("")]
		public System.TimeSpan Duration
		{
			get
			{
				return duration;
			}
			set
			{
				duration = value;
				RefreshView();
			}
		}

		private void ClearSelection()
		{
			durationCombo.Text = "";
			for (int i = 0, last = presetsButton.SubItems.Count - 1; i <= last; i++)
			{
				if (presetsButton.SubItems[i] is ButtonItem)
				{
					((ButtonItem)presetsButton.SubItems[i]).Checked = false;
				}
			}
		}
		private void AmountSlider_ValueChanged(object? sender, System.EventArgs e)
		{
			if (!isUpdating)
			{
				// The unit is picked from the duration before the drag, so a drag keeps its
				// current scale. For example, 14 days is 336 hours, which selects the day branch,
				// so a slider value of 20 becomes 20 days.
				if (duration.TotalDays > 100d)
					duration = new System.TimeSpan(amountSlider.Value * 7, 0, 0, 0);
				else if (duration.TotalDays < 101d & duration.TotalHours > 100d)
					duration = new System.TimeSpan(amountSlider.Value, 0, 0, 0);
				else if (duration.TotalHours < 101d)
					duration = new System.TimeSpan(0, amountSlider.Value, 0, 0);
				UpdateSelection();
				DurationChanged?.Invoke(duration);
			}
		}
		private void UpdateSelection()
		{
			isUpdating = true;
			ClearSelection();
			// Matching is exact on the fractional totals, so 90 minutes selects no preset. A whole
			// day (24 hours) matches only the day switch.
			switch (duration.TotalHours)
			{
				case 1d:
					durationCombo.Text = hour1Button.Text;
					hour1Button.Checked = true;
					break;
				case 6d:
					durationCombo.Text = hours6Button.Text;
					hours6Button.Checked = true;
					break;
				case 12d:
					durationCombo.Text = hours12Button.Text;
					hours12Button.Checked = true;
					break;
			}
			switch (duration.TotalDays)
			{
				case 1d:
					durationCombo.Text = day1Button.Text;
					day1Button.Checked = true;
					break;
				case 2d:
					durationCombo.Text = days2Button.Text;
					days2Button.Checked = true;
					break;
				case 5d:
					durationCombo.Text = days5Button.Text;
					days5Button.Checked = true;
					break;
				case 7d:
					durationCombo.Text = week1Button.Text;
					week1Button.Checked = true;
					break;
				case 14d:
					durationCombo.Text = weeks2Button.Text;
					weeks2Button.Checked = true;
					break;
				case 21d:
					durationCombo.Text = weeks3Button.Text;
					weeks3Button.Checked = true;
					break;
				case 30d:
					durationCombo.Text = days30Button.Text;
					days30Button.Checked = true;
					break;
				case 60d:
					durationCombo.Text = days60Button.Text;
					days60Button.Checked = true;
					break;
				case 90d:
					durationCombo.Text = days90Button.Text;
					days90Button.Checked = true;
					break;
				case 120d:
					durationCombo.Text = days120Button.Text;
					days120Button.Checked = true;
					break;
				case 182d:
					durationCombo.Text = months6Button.Text;
					months6Button.Checked = true;
					break;
				case 365d:
					durationCombo.Text = year1Button.Text;
					year1Button.Checked = true;
					break;
				case 730d:
					durationCombo.Text = years2Button.Text;
					years2Button.Checked = true;
					break;
			}
			// ClearSelection emptied the text, so an empty string here means no preset matched,
			// and the formatted duration is shown instead.
			if (durationCombo.Text == "")
			{
				ShowCustomText();
			}
			isUpdating = false;
		}
		private void ShowCustomText()
		{
			durationCombo.Text = DateTimeHelpers.FormatDuration(duration, true, true, false, " ", Flags8.Hours1, false);
		}
		private void UpdateSlider()
		{
			isUpdating = true;
			// Value is reset before Maximum, so it already lies within the range when Maximum may
			// shrink back to 100.
			amountSlider.Value = 1;
			amountSlider.Maximum = 100;
			if (duration.TotalDays > 100d)
			{
				if (duration.TotalDays > 700d)
					amountSlider.Maximum = (int)System.Math.Round(duration.TotalDays / 7d);
				amountSlider.Value = (int)System.Math.Round((double)duration.TotalDays / 7d);
				superTooltip.SetSuperTooltip(amountSlider, new DevComponents.DotNetBar.SuperTooltipInfo("","","",null,null,eTooltipColor.Default));
			}
			if (duration.TotalDays < 101d && duration.TotalHours > 100d)
			{
				amountSlider.Value = (int)System.Math.Round((double)duration.TotalDays);
				superTooltip.SetSuperTooltip(amountSlider, new DevComponents.DotNetBar.SuperTooltipInfo("", "", "", null, null, eTooltipColor.Default));
			}
			if (duration.TotalHours < 101d)
			{
				amountSlider.Value = (int)System.Math.Round((double)duration.TotalHours);
				superTooltip.SetSuperTooltip(amountSlider, new DevComponents.DotNetBar.SuperTooltipInfo("", "", "", null, null, eTooltipColor.Default));
			}
			isUpdating = false;
		}
		private void RefreshView()
		{
			UpdateSelection();
			UpdateSlider();
		}
		private void PresetsButton_PopupClose(object sender, System.EventArgs e)
		{
			AppInstance.IsPopupOpen = false;
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Builds the layout: preset buttons grouped under labels in the popup, an invisible
		/// trailing button, a read-only combo, and a slider with a minimum of 1.
		/// </summary>
		private void InitializeComponent()
		{
			var tooltipInfo = new DevComponents.DotNetBar.SuperTooltipInfo();
			this.ribbonBar = new RibbonBar();
			this.presetsButton = new ButtonItem();
			presetsButton.PopupClose += PresetsButton_PopupClose;
			this.hoursLabel = new LabelItem();
			this.hour1Button = new ButtonItem();
			this.hours6Button = new ButtonItem();
			this.hours12Button = new ButtonItem();
			this.daysLabel = new LabelItem();
			this.day1Button = new ButtonItem();
			this.days2Button = new ButtonItem();
			this.days5Button = new ButtonItem();
			this.weeksLabel = new LabelItem();
			this.week1Button = new ButtonItem();
			this.weeks2Button = new ButtonItem();
			this.weeks3Button = new ButtonItem();
			this.monthsLabel = new LabelItem();
			this.days30Button = new ButtonItem();
			this.days60Button = new ButtonItem();
			this.days90Button = new ButtonItem();
			this.days120Button = new ButtonItem();
			this.yearsLabel = new LabelItem();
			this.months6Button = new ButtonItem();
			this.year1Button = new ButtonItem();
			this.years2Button = new ButtonItem();
			this.hiddenButton = new ButtonItem();
			this.footerLabel = new LabelItem();
			this.durationCombo = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.amountSlider = new Slider();
			amountSlider.ValueChanged += AmountSlider_ValueChanged;
			this.superTooltip = new SuperTooltip();
			((System.ComponentModel.ISupportInitialize)(this.durationCombo)).BeginInit();
			this.SuspendLayout();
			this.ribbonBar.AutoOverflowEnabled = true;
			this.ribbonBar.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.ribbonBar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.ribbonBar.ContainerControlProcessDialogKey = true;
			this.ribbonBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.presetsButton});
			this.ribbonBar.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1A";
			this.ribbonBar.Location = new System.Drawing.Point(204, 12);
			this.ribbonBar.Name = "ribbonBar1";
			this.ribbonBar.Size = new System.Drawing.Size(143, 50);
			this.ribbonBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.ribbonBar.TabIndex = 1;
			this.ribbonBar.Text = "ribbonBar1";
			this.ribbonBar.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.ribbonBar.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.presetsButton.Name = "buttonItem2";
			this.presetsButton.PopupWidth = 128;
			this.presetsButton.Stretch = true;
			this.presetsButton.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.hoursLabel,
			this.hour1Button,
			this.hours6Button,
			this.hours12Button,
			this.daysLabel,
			this.day1Button,
			this.days2Button,
			this.days5Button,
			this.weeksLabel,
			this.week1Button,
			this.weeks2Button,
			this.weeks3Button,
			this.monthsLabel,
			this.days30Button,
			this.days60Button,
			this.days90Button,
			this.days120Button,
			this.yearsLabel,
			this.months6Button,
			this.year1Button,
			this.years2Button,
			this.hiddenButton});
			this.presetsButton.Text = "";
			this.hoursLabel.BackColor = System.Drawing.Color.FromArgb(221, 231, 238);
			this.hoursLabel.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
			this.hoursLabel.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.hoursLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
			this.hoursLabel.ForeColor = System.Drawing.Color.FromArgb(0, 21, 110);
			this.hoursLabel.Name = "labelItem3";
			this.hoursLabel.PaddingBottom = 3;
			this.hoursLabel.PaddingLeft = 10;
			this.hoursLabel.PaddingTop = 3;
			this.hoursLabel.SingleLineColor = System.Drawing.Color.FromArgb(197, 197, 197);
			this.hoursLabel.Text = "";
			this.hoursLabel.Width = 128;
			this.hour1Button.Name = "buttonItem3";
			this.hour1Button.OptionGroup = "1";
			this.hour1Button.Stretch = true;
			this.hour1Button.Text = "1 hour";
			this.hours6Button.Name = "buttonItem4";
			this.hours6Button.OptionGroup = "1";
			this.hours6Button.Stretch = true;
			this.hours6Button.Text = "6 hours";
			this.hours12Button.Name = "buttonItem5";
			this.hours12Button.OptionGroup = "1";
			this.hours12Button.Stretch = true;
			this.hours12Button.Text = "12 hours";
			this.daysLabel.BackColor = System.Drawing.Color.FromArgb(221, 231, 238);
			this.daysLabel.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
			this.daysLabel.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.daysLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
			this.daysLabel.ForeColor = System.Drawing.Color.FromArgb(0, 21, 110);
			this.daysLabel.Name = "labelItem4";
			this.daysLabel.PaddingBottom = 3;
			this.daysLabel.PaddingLeft = 10;
			this.daysLabel.PaddingTop = 3;
			this.daysLabel.SingleLineColor = System.Drawing.Color.FromArgb(197, 197, 197);
			this.daysLabel.Text = "";
			this.daysLabel.Width = 128;
			this.day1Button.Name = "buttonItem6";
			this.day1Button.OptionGroup = "1";
			this.day1Button.Stretch = true;
			this.day1Button.Text = "1 day";
			this.days2Button.Name = "buttonItem7";
			this.days2Button.OptionGroup = "1";
			this.days2Button.Stretch = true;
			this.days2Button.Text = "2 days";
			this.days5Button.Name = "buttonItem8";
			this.days5Button.OptionGroup = "1";
			this.days5Button.Stretch = true;
			this.days5Button.Text = "5 days";
			this.weeksLabel.BackColor = System.Drawing.Color.FromArgb(221, 231, 238);
			this.weeksLabel.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
			this.weeksLabel.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.weeksLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
			this.weeksLabel.ForeColor = System.Drawing.Color.FromArgb(0, 21, 110);
			this.weeksLabel.Name = "labelItem5";
			this.weeksLabel.PaddingBottom = 3;
			this.weeksLabel.PaddingLeft = 10;
			this.weeksLabel.PaddingTop = 3;
			this.weeksLabel.SingleLineColor = System.Drawing.Color.FromArgb(197, 197, 197);
			this.weeksLabel.Text = "";
			this.weeksLabel.Width = 128;
			this.week1Button.Name = "buttonItem9";
			this.week1Button.OptionGroup = "1";
			this.week1Button.Stretch = true;
			this.week1Button.Text = "1 week";
			this.weeks2Button.Name = "buttonItem10";
			this.weeks2Button.OptionGroup = "1";
			this.weeks2Button.Stretch = true;
			this.weeks2Button.Text = "2 weeks";
			this.weeks3Button.Name = "buttonItem11";
			this.weeks3Button.OptionGroup = "1";
			this.weeks3Button.Stretch = true;
			this.weeks3Button.Text = "3 weeks";
			this.monthsLabel.BackColor = System.Drawing.Color.FromArgb(221, 231, 238);
			this.monthsLabel.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
			this.monthsLabel.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.monthsLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
			this.monthsLabel.ForeColor = System.Drawing.Color.FromArgb(0, 21, 110);
			this.monthsLabel.Name = "labelItem6";
			this.monthsLabel.PaddingBottom = 3;
			this.monthsLabel.PaddingLeft = 10;
			this.monthsLabel.PaddingTop = 3;
			this.monthsLabel.SingleLineColor = System.Drawing.Color.FromArgb(197, 197, 197);
			this.monthsLabel.Text = "";
			this.monthsLabel.Width = 128;
			this.days30Button.Name = "buttonItem12";
			this.days30Button.OptionGroup = "1";
			this.days30Button.Stretch = true;
			this.days30Button.Text = "30 days";
			this.days60Button.Name = "buttonItem13";
			this.days60Button.OptionGroup = "1";
			this.days60Button.Stretch = true;
			this.days60Button.Text = "60 days";
			this.days90Button.Name = "buttonItem14";
			this.days90Button.OptionGroup = "1";
			this.days90Button.Stretch = true;
			this.days90Button.Text = "90 days";
			this.days120Button.Name = "buttonItem15";
			this.days120Button.OptionGroup = "1";
			this.days120Button.Stretch = true;
			this.days120Button.Text = "120 days";
			this.yearsLabel.BackColor = System.Drawing.Color.FromArgb(221, 231, 238);
			this.yearsLabel.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
			this.yearsLabel.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.yearsLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
			this.yearsLabel.ForeColor = System.Drawing.Color.FromArgb(0, 21, 110);
			this.yearsLabel.Name = "labelItem7";
			this.yearsLabel.PaddingBottom = 3;
			this.yearsLabel.PaddingLeft = 10;
			this.yearsLabel.PaddingTop = 3;
			this.yearsLabel.SingleLineColor = System.Drawing.Color.FromArgb(197, 197, 197);
			this.yearsLabel.Text = "";
			this.yearsLabel.Width = 128;
			this.months6Button.Name = "buttonItem16";
			this.months6Button.OptionGroup = "1";
			this.months6Button.Stretch = true;
			this.months6Button.Text = "6 months";
			this.year1Button.Name = "buttonItem17";
			this.year1Button.OptionGroup = "1";
			this.year1Button.Stretch = true;
			this.year1Button.Text = "1 year";
			this.years2Button.Name = "buttonItem18";
			this.years2Button.OptionGroup = "1";
			this.years2Button.Stretch = true;
			this.years2Button.Text = "2 years";
			this.hiddenButton.Name = "buttonItem19";
			this.hiddenButton.Stretch = true;
			this.hiddenButton.Text = "buttonItem19";
			this.hiddenButton.Visible = false;
			this.footerLabel.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.footerLabel.Name = "labelItem2";
			this.footerLabel.PaddingBottom = 3;
			this.footerLabel.PaddingTop = 3;
			this.footerLabel.Text = "";
			this.footerLabel.Width = 128;
			this.durationCombo.AutoSize = false;
			this.durationCombo.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
			this.durationCombo.Location = new System.Drawing.Point(0, 0);
			this.durationCombo.Name = "ultraComboEditor1";
			this.durationCombo.ReadOnly = true;
			this.durationCombo.Size = new System.Drawing.Size(147, 21);
			tooltipInfo.BodyText = "";
			tooltipInfo.Color = DevComponents.DotNetBar.eTooltipColor.Gray40;
			tooltipInfo.HeaderText = "";
			this.superTooltip.SetSuperTooltip(this.durationCombo, tooltipInfo);
			this.durationCombo.TabIndex = 2;
			this.durationCombo.Text = "";
			this.amountSlider.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.amountSlider.LabelVisible = false;
			this.amountSlider.Location = new System.Drawing.Point(0, 47);
			this.amountSlider.Minimum = 1;
			this.amountSlider.Name = "slSample";
			this.amountSlider.Size = new System.Drawing.Size(147, 23);
			this.amountSlider.TabIndex = 3;
			this.amountSlider.Text = "slider2";
			this.amountSlider.Value = 1;
			this.superTooltip.AntiAlias = false;
			this.superTooltip.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1A";
			this.superTooltip.PositionBelowControl = false;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.durationCombo);
			this.Controls.Add(this.ribbonBar);
			this.Controls.Add(this.amountSlider);
			this.Name = "s5";
			this.Size = new System.Drawing.Size(379, 87);
			((System.ComponentModel.ISupportInitialize)(this.durationCombo)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
