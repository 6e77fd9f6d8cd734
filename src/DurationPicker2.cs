/*
 * Keeps one TimeSpan in sync across three views: a read-only combo showing a preset label or a
 * days/hours/minutes/seconds text, a slider whose unit follows the size of the value, and a
 * DurationEditor. A preset click, slider move or editor edit writes the shared duration field,
 * refreshes the other views and then raises DurationChanged. The isUpdating flag is set while the
 * code itself writes to a view, so that view's change callback does not feed back. Setting
 * Duration refreshes all three views without raising the event.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using Infragistics.Win.UltraWinEditors;
using DevComponents.DotNetBar;
using Infragistics.Win;
using System.Text.Json.Serialization;
using Control = System.Windows.Forms.Control;

internal partial class DurationPicker2 : ActivatableView
{
	public DurationPicker2()
	{
		// The flag stays set while InitializeComponent runs, because the handlers are attached
		// there before the slider and editor get their first values, and those writes must not be
		// processed.
		this.isUpdating = true;
		this.InitializeComponent();
		this.isUpdating = false;
		// Opening the combo shows the presets popup 22 pixels below the control's top-left corner
		// instead of a list, and marks the popup as open in the shared application flag.
		this.durationCombo.BeforeDropDown += new CancelEventHandler(delegate(object sender, CancelEventArgs e)
		{
			((TextEditorControlBase)this.durationCombo).Editor.ExitEditMode(true, false);
			((PopupItem)this.presetsButton).Popup(this.PointToScreen(new Point(0, 22)));
			AppInstance.IsPopupOpen = true;
		});
		// Attaches a Click handler to each ButtonItem among the preset sub-items, which also
		// covers the invisible one. The type test skips the LabelItem headers. If the collection
		// is empty, the num <= i check skips the loop.
		int i = ((CollectionBase)((BaseItem)this.presetsButton).SubItems).Count - 1;
		int num = 0;
		if (num <= i)
		{
			for (;;)
			{
				if (((BaseItem)this.presetsButton).SubItems[num] is ButtonItem)
				{
					((BaseItem)(ButtonItem)((BaseItem)this.presetsButton).SubItems[num]).Click += new EventHandler(delegate(object sender, EventArgs e)
					{
						((Control)this.durationCombo).Text = ((BaseItem)(ButtonItem)sender).Text;
						// The duration comes from the clicked item's text, so each preset's Text
						// must be a code that ParseDurationCode accepts.
						this.duration = TextFormatter.ParseDurationCode(((Control)this.durationCombo).Text);
						((PopupItem)this.presetsButton).ClosePopup();
						this.UpdateSlider();
						this.UpdateEditor();
						// A preset click normally runs with the flag clear, so it raises the event
						// after the slider and editor are refreshed.
						if (!this.isUpdating && this.DurationChanged != null)
						{
							this.DurationChanged(this.duration);
						}
					});
				}
				if (num == i)
				{
					break;
				}
				num++;
			}
		}
		// Going through the property refreshes every view.
		this.Duration = DateTimeHelpers.Day;
	}

	internal event Action<TimeSpan> DurationChanged;

	[JsonPropertyName("")]
	public TimeSpan Duration
	{
		get
		{
			return this.duration;
		}
		set
		{
			this.duration = value;
			this.UpdateAll();
		}
	}

	private void OnComboBeforeDropDown(object sender, CancelEventArgs e)
	{
		((TextEditorControlBase)this.durationCombo).Editor.ExitEditMode(true, false);
		((PopupItem)this.presetsButton).Popup(this.PointToScreen(new Point(0, 22)));
		AppInstance.IsPopupOpen = true;
	}

	/// <summary>
	/// Leaves the combo text equal to the lookup value that UpdateComboText compares against to
	/// detect that no preset matched, and unchecks every preset button.
	/// </summary>
	private void ClearSelection()
	{
		((Control)this.durationCombo).Text = Strings.Lookup("");
		int i = ((CollectionBase)((BaseItem)this.presetsButton).SubItems).Count - 1;
		int num = 0;
		if (num <= i)
		{
			for (;;)
			{
				if (((BaseItem)this.presetsButton).SubItems[num] is ButtonItem)
				{
					((ButtonItem)((BaseItem)this.presetsButton).SubItems[num]).Checked = false;
				}
				if (num == i)
				{
					break;
				}
				num++;
			}
		}
	}

	private void OnPresetClick(object sender, EventArgs e)
	{
		((Control)this.durationCombo).Text = ((BaseItem)(ButtonItem)sender).Text;
		this.duration = TextFormatter.ParseDurationCode(((Control)this.durationCombo).Text);
		((PopupItem)this.presetsButton).ClosePopup();
		this.UpdateSlider();
		this.UpdateEditor();
		if (!this.isUpdating && this.DurationChanged != null)
		{
			this.DurationChanged(this.duration);
		}
	}

	private void OnSliderValueChanged(object sender, EventArgs e)
	{
		if (!this.isUpdating)
		{
			// The unit is chosen from the current duration: above 100 hours the slider counts
			// days, above 100 minutes it counts hours, otherwise minutes. For example, at 3 hours
			// (180 minutes) a slider value of 5 gives 5 hours.
			if (this.duration.TotalHours > 100.0)
			{
				this.duration = new TimeSpan(this.durationSlider.Value, 0, 0, 0);
			}
			else if (this.duration.TotalHours < 101.0 & this.duration.TotalMinutes > 100.0)
			{
				this.duration = new TimeSpan(0, this.durationSlider.Value, 0, 0);
			}
			else if (this.duration.TotalMinutes < 101.0)
			{
				this.duration = new TimeSpan(0, 0, this.durationSlider.Value, 0);
			}
			this.UpdateComboText();
			this.UpdateEditor();
			if (this.DurationChanged != null)
			{
				this.DurationChanged(this.duration);
			}
		}
	}

	private void OnEditorDurationChanged(TimeSpan value)
	{
		if (!this.isUpdating)
		{
			this.duration = value;
			this.UpdateComboText();
			this.UpdateSlider();
			if (this.DurationChanged != null)
			{
				this.DurationChanged(this.duration);
			}
		}
	}

	private void UpdateComboText()
	{
		// Setting the flag keeps the changes to the checked state of the items from reaching other
		// handlers while the text is rebuilt.
		this.isUpdating = true;
		this.ClearSelection();
		// Checks total minutes, then total hours, then total days against the preset values with
		// exact equality. A value such as 5.5 minutes matches nothing and falls through to the
		// custom text.
		double totalMinutes = this.duration.TotalMinutes;
		if (totalMinutes != 5.0)
		{
			if (totalMinutes != 10.0)
			{
				if (totalMinutes != 15.0)
				{
					if (totalMinutes != 20.0)
					{
						if (totalMinutes != 30.0)
						{
							if (totalMinutes == 45.0)
							{
								((Control)this.durationCombo).Text = ((BaseItem)this.minutes45Item).Text;
								this.minutes45Item.Checked = true;
							}
						}
						else
						{
							((Control)this.durationCombo).Text = ((BaseItem)this.minutes30Item).Text;
							this.minutes30Item.Checked = true;
						}
					}
					else
					{
						((Control)this.durationCombo).Text = ((BaseItem)this.minutes20Item).Text;
						this.minutes20Item.Checked = true;
					}
				}
				else
				{
					((Control)this.durationCombo).Text = ((BaseItem)this.minutes15Item).Text;
					this.minutes15Item.Checked = true;
				}
			}
			else
			{
				((Control)this.durationCombo).Text = ((BaseItem)this.minutes10Item).Text;
				this.minutes10Item.Checked = true;
			}
		}
		else
		{
			((Control)this.durationCombo).Text = ((BaseItem)this.minutes5Item).Text;
			this.minutes5Item.Checked = true;
		}
		totalMinutes = this.duration.TotalHours;
		if (totalMinutes != 1.0)
		{
			if (totalMinutes != 6.0)
			{
				if (totalMinutes == 12.0)
				{
					((Control)this.durationCombo).Text = ((BaseItem)this.hours12Item).Text;
					this.hours12Item.Checked = true;
				}
			}
			else
			{
				((Control)this.durationCombo).Text = ((BaseItem)this.hours6Item).Text;
				this.hours6Item.Checked = true;
			}
		}
		else
		{
			((Control)this.durationCombo).Text = ((BaseItem)this.hours1Item).Text;
			this.hours1Item.Checked = true;
		}
		// The same variable is reused here and holds total days.
		totalMinutes = this.duration.TotalDays;
		if (totalMinutes <= 30.0)
		{
			if (totalMinutes <= 7.0)
			{
				if (totalMinutes != 1.0)
				{
					if (totalMinutes != 2.0)
					{
						if (totalMinutes == 5.0)
						{
							((Control)this.durationCombo).Text = ((BaseItem)this.days5Item).Text;
							this.days5Item.Checked = true;
						}
						else if (totalMinutes == 7.0)
						{
							((Control)this.durationCombo).Text = ((BaseItem)this.days7Item).Text;
							this.days7Item.Checked = true;
						}
					}
					else
					{
						((Control)this.durationCombo).Text = ((BaseItem)this.days2Item).Text;
						this.days2Item.Checked = true;
					}
				}
				else
				{
					((Control)this.durationCombo).Text = ((BaseItem)this.days1Item).Text;
					this.days1Item.Checked = true;
				}
			}
			else if (totalMinutes != 14.0)
			{
				if (totalMinutes != 21.0)
				{
					if (totalMinutes == 30.0)
					{
						((Control)this.durationCombo).Text = ((BaseItem)this.days30Item).Text;
						this.days30Item.Checked = true;
					}
				}
				else
				{
					((Control)this.durationCombo).Text = ((BaseItem)this.days21Item).Text;
					this.days21Item.Checked = true;
				}
			}
			else
			{
				((Control)this.durationCombo).Text = ((BaseItem)this.days14Item).Text;
				this.days14Item.Checked = true;
			}
		}
		else if (totalMinutes <= 90.0)
		{
			if (totalMinutes != 60.0)
			{
				if (totalMinutes == 90.0)
				{
					((Control)this.durationCombo).Text = ((BaseItem)this.days90Item).Text;
					this.days90Item.Checked = true;
				}
			}
			else
			{
				((Control)this.durationCombo).Text = ((BaseItem)this.days60Item).Text;
				this.days60Item.Checked = true;
			}
		}
		else if (totalMinutes != 120.0)
		{
			if (totalMinutes != 182.0)
			{
				if (totalMinutes == 365.0)
				{
					((Control)this.durationCombo).Text = ((BaseItem)this.days365Item).Text;
					this.days365Item.Checked = true;
				}
			}
			else
			{
				((Control)this.durationCombo).Text = ((BaseItem)this.days182Item).Text;
				this.days182Item.Checked = true;
			}
		}
		else
		{
			((Control)this.durationCombo).Text = ((BaseItem)this.days120Item).Text;
			this.days120Item.Checked = true;
		}
		// Text that still equals the value written by ClearSelection means no preset matched.
		if (((Control)this.durationCombo).Text == Strings.Lookup(""))
		{
			this.ShowCustomText();
		}
		this.isUpdating = false;
	}

	/// <summary>
	/// Shows the Days, Hours, Minutes and Seconds components and drops milliseconds. For example,
	/// 90 minutes shows as "0d 1h 30m 0s".
	/// </summary>
	private void ShowCustomText()
	{
		((Control)this.durationCombo).Text = string.Concat(new string[]
		{
			this.duration.Days.ToString(),
			"d ",
			this.duration.Hours.ToString(),
			"h ",
			this.duration.Minutes.ToString(),
			"m ",
			this.duration.Seconds.ToString(),
			"s"
		});
	}

	private void UpdateSlider()
	{
		this.isUpdating = true;
		// The value and maximum are reset first, so a new value is not clamped by the maximum left
		// from an earlier call.
		this.durationSlider.Value = 1;
		this.durationSlider.Maximum = 100;
		if (this.duration.TotalHours > 100.0)
		{
			// Raises the maximum to the rounded day count when that count is above 100. For 200
			// days the maximum and the value both become 200. For 150 hours, 6.25 days rounds to 6
			// and the maximum stays 100.
			this.durationSlider.Maximum = Math.Max(100, (int)Math.Round(this.duration.TotalDays));
			this.durationSlider.Value = (int)Math.Round(this.duration.TotalDays);
			this.superTooltip.SetSuperTooltip(this.durationSlider, new SuperTooltipInfo(Strings.Lookup(""), "", Strings.Lookup(""), null, null, eTooltipColor.Default));
		}
		// These checks are independent ifs, so when more than one condition holds, the later
		// assignment is the one that stays.
		if (this.duration.TotalHours < 101.0 & this.duration.TotalMinutes > 100.0)
		{
			this.durationSlider.Value = (int)Math.Round(this.duration.TotalHours);
			this.superTooltip.SetSuperTooltip(this.durationSlider, new SuperTooltipInfo(Strings.Lookup(""), "", Strings.Lookup(""), null, null, eTooltipColor.Default));
		}
		if (this.duration.TotalMinutes < 101.0)
		{
			this.durationSlider.Value = (int)Math.Round(this.duration.TotalMinutes);
			this.superTooltip.SetSuperTooltip(this.durationSlider, new SuperTooltipInfo(Strings.Lookup(""), "", Strings.Lookup(""), null, null, eTooltipColor.Default));
		}
		this.isUpdating = false;
	}

	private void UpdateEditor()
	{
		// Guarded so the editor's own DurationChanged callback does not re-enter
		// OnEditorDurationChanged logic.
		this.isUpdating = true;
		this.durationEditor.Duration = this.duration;
		this.isUpdating = false;
	}

	private void UpdateAll()
	{
		// Each step sets and clears isUpdating on its own.
		this.UpdateComboText();
		this.UpdateSlider();
		this.UpdateEditor();
	}

	private void OnPopupClose(object sender, EventArgs e)
	{
		// Clears the shared flag set when the presets popup opened.
		AppInstance.IsPopupOpen = false;
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Builds the combo, the ribbon with the presets button and its popup items, the slider, the
	/// tooltip and the editor. The popup alternates header labels with option-group "1" buttons and
	/// ends with an invisible button that is outside that group. The slider's minimum is 1.
	/// </summary>
	private void InitializeComponent()
	{
		SuperTooltipInfo superTooltipInfo = new SuperTooltipInfo();
		this.titleLabel = new LabelItem();
		this.durationCombo = new UltraComboEditor();
		this.ribbonBar = new RibbonBar();
		this.presetsButton = new ButtonItem();
		this.presetsButton.PopupClose += new EventHandler(delegate(object sender, EventArgs e)
		{
			AppInstance.IsPopupOpen = false;
		});
		this.minutesHeader = new LabelItem();
		this.minutes5Item = new ButtonItem();
		this.minutes10Item = new ButtonItem();
		this.minutes15Item = new ButtonItem();
		this.minutes20Item = new ButtonItem();
		this.minutes30Item = new ButtonItem();
		this.minutes45Item = new ButtonItem();
		this.hoursHeader = new LabelItem();
		this.hours1Item = new ButtonItem();
		this.hours6Item = new ButtonItem();
		this.hours12Item = new ButtonItem();
		this.daysHeader = new LabelItem();
		this.days1Item = new ButtonItem();
		this.days2Item = new ButtonItem();
		this.days5Item = new ButtonItem();
		this.weeksHeader = new LabelItem();
		this.days7Item = new ButtonItem();
		this.days14Item = new ButtonItem();
		this.days21Item = new ButtonItem();
		this.monthsHeader = new LabelItem();
		this.days30Item = new ButtonItem();
		this.days60Item = new ButtonItem();
		this.days90Item = new ButtonItem();
		this.days120Item = new ButtonItem();
		this.yearsHeader = new LabelItem();
		this.days182Item = new ButtonItem();
		this.days365Item = new ButtonItem();
		this.hiddenItem = new ButtonItem();
		this.durationSlider = new DevComponents.DotNetBar.Controls.Slider();
		this.durationSlider.ValueChanged += new EventHandler(delegate(object sender, EventArgs e)
		{
			if (!this.isUpdating)
			{
				if (this.duration.TotalHours > 100.0)
				{
					this.duration = new TimeSpan(this.durationSlider.Value, 0, 0, 0);
				}
				else if (this.duration.TotalHours < 101.0 & this.duration.TotalMinutes > 100.0)
				{
					this.duration = new TimeSpan(0, this.durationSlider.Value, 0, 0);
				}
				else if (this.duration.TotalMinutes < 101.0)
				{
					this.duration = new TimeSpan(0, 0, this.durationSlider.Value, 0);
				}
				this.UpdateComboText();
				this.UpdateEditor();
				if (this.DurationChanged != null)
				{
					this.DurationChanged(this.duration);
				}
			}
		});
		this.superTooltip = new SuperTooltip();
		this.durationEditor = new DurationEditor();
		this.durationEditor.DurationChanged += new DurationEditor.DurationChangedHandler(delegate(TimeSpan value)
		{
			if (!this.isUpdating)
			{
				this.duration = value;
				this.UpdateComboText();
				this.UpdateSlider();
				if (this.DurationChanged != null)
				{
					this.DurationChanged(this.duration);
				}
			}
		});
		((ISupportInitialize)this.durationCombo).BeginInit();
		base.SuspendLayout();
		this.titleLabel.BackColor = Color.FromArgb(236, 236, 236);
		this.titleLabel.BorderType = eBorderType.SingleLine;
		this.titleLabel.ForeColor = Color.FromArgb(0, 15, 99);
		this.titleLabel.Name = Strings.Lookup("");
		this.titleLabel.PaddingBottom = 3;
		this.titleLabel.PaddingTop = 3;
		this.titleLabel.SingleLineColor = Color.FromArgb(225, 225, 225);
		this.titleLabel.Text = Strings.Lookup("");
		this.titleLabel.Width = 132;
		this.durationCombo.AutoSize = false;
		this.durationCombo.DisplayStyle = EmbeddableElementDisplayStyle.Office2007;
		this.durationCombo.Location = new Point(0, 0);
		this.durationCombo.Name = Strings.Lookup("");
		this.durationCombo.ReadOnly = true;
		this.durationCombo.Size = new Size(132, 21);
		superTooltipInfo.BodyText = Strings.Lookup("");
		superTooltipInfo.Color = eTooltipColor.System;
		superTooltipInfo.HeaderText = Strings.Lookup("");
		this.superTooltip.SetSuperTooltip(this.durationCombo, superTooltipInfo);
		this.durationCombo.TabIndex = 2;
		this.durationCombo.Text = Strings.Lookup("");
		this.ribbonBar.AutoOverflowEnabled = true;
		this.ribbonBar.BackgroundMouseOverStyle.CornerType = eCornerType.Square;
		this.ribbonBar.BackgroundStyle.CornerType = eCornerType.Square;
		this.ribbonBar.ContainerControlProcessDialogKey = true;
		this.ribbonBar.Items.AddRange(new BaseItem[]
		{
			this.presetsButton
		});
		this.ribbonBar.LicenseKey = Strings.Lookup("");
		this.ribbonBar.Location = new Point(151, 14);
		this.ribbonBar.Name = Strings.Lookup("");
		this.ribbonBar.Size = new Size(128, 50);
		this.ribbonBar.Style = eDotNetBarStyle.StyleManagerControlled;
		this.ribbonBar.TabIndex = 3;
		this.ribbonBar.Text = Strings.Lookup("");
		this.ribbonBar.TitleStyle.CornerType = eCornerType.Square;
		this.ribbonBar.TitleStyleMouseOver.CornerType = eCornerType.Square;
		this.presetsButton.Name = Strings.Lookup("");
		this.presetsButton.PopupWidth = 128;
		this.presetsButton.Stretch = true;
		this.presetsButton.SubItems.AddRange(new BaseItem[]
		{
			this.minutesHeader,
			this.minutes5Item,
			this.minutes10Item,
			this.minutes15Item,
			this.minutes20Item,
			this.minutes30Item,
			this.minutes45Item,
			this.hoursHeader,
			this.hours1Item,
			this.hours6Item,
			this.hours12Item,
			this.daysHeader,
			this.days1Item,
			this.days2Item,
			this.days5Item,
			this.weeksHeader,
			this.days7Item,
			this.days14Item,
			this.days21Item,
			this.monthsHeader,
			this.days30Item,
			this.days60Item,
			this.days90Item,
			this.days120Item,
			this.yearsHeader,
			this.days182Item,
			this.days365Item,
			this.hiddenItem
		});
		this.presetsButton.Text = Strings.Lookup("");
		this.minutesHeader.BackColor = Color.FromArgb(221, 231, 238);
		this.minutesHeader.BorderSide = eBorderSide.Top;
		this.minutesHeader.BorderType = eBorderType.SingleLine;
		this.minutesHeader.Font = new Font(Strings.Lookup(""), 8.25f, FontStyle.Bold, GraphicsUnit.Point);
		this.minutesHeader.ForeColor = Color.FromArgb(0, 21, 110);
		this.minutesHeader.Name = Strings.Lookup("");
		this.minutesHeader.PaddingBottom = 3;
		this.minutesHeader.PaddingLeft = 10;
		this.minutesHeader.PaddingTop = 3;
		this.minutesHeader.SingleLineColor = Color.FromArgb(197, 197, 197);
		this.minutesHeader.Text = Strings.Lookup("");
		this.minutesHeader.Width = 128;
		this.minutes5Item.Name = Strings.Lookup("");
		this.minutes5Item.OptionGroup = "1";
		this.minutes5Item.Stretch = true;
		this.minutes5Item.Text = Strings.Lookup("");
		this.minutes10Item.Name = Strings.Lookup("");
		this.minutes10Item.OptionGroup = "1";
		this.minutes10Item.Stretch = true;
		this.minutes10Item.Text = Strings.Lookup("");
		this.minutes15Item.Name = Strings.Lookup("");
		this.minutes15Item.OptionGroup = "1";
		this.minutes15Item.Stretch = true;
		this.minutes15Item.Text = Strings.Lookup("");
		this.minutes20Item.Name = Strings.Lookup("");
		this.minutes20Item.OptionGroup = "1";
		this.minutes20Item.Stretch = true;
		this.minutes20Item.Text = Strings.Lookup("");
		this.minutes30Item.Name = Strings.Lookup("");
		this.minutes30Item.OptionGroup = "1";
		this.minutes30Item.Stretch = true;
		this.minutes30Item.Text = Strings.Lookup("");
		this.minutes45Item.Name = Strings.Lookup("");
		this.minutes45Item.OptionGroup = "1";
		this.minutes45Item.Stretch = true;
		this.minutes45Item.Text = Strings.Lookup("");
		this.hoursHeader.BackColor = Color.FromArgb(221, 231, 238);
		this.hoursHeader.BorderSide = eBorderSide.Top;
		this.hoursHeader.BorderType = eBorderType.SingleLine;
		this.hoursHeader.Font = new Font(Strings.Lookup(""), 8.25f, FontStyle.Bold, GraphicsUnit.Point);
		this.hoursHeader.ForeColor = Color.FromArgb(0, 21, 110);
		this.hoursHeader.Name = Strings.Lookup("");
		this.hoursHeader.PaddingBottom = 3;
		this.hoursHeader.PaddingLeft = 10;
		this.hoursHeader.PaddingTop = 3;
		this.hoursHeader.SingleLineColor = Color.FromArgb(197, 197, 197);
		this.hoursHeader.Text = Strings.Lookup("");
		this.hoursHeader.Width = 128;
		this.hours1Item.Name = Strings.Lookup("");
		this.hours1Item.OptionGroup = "1";
		this.hours1Item.Stretch = true;
		this.hours1Item.Text = Strings.Lookup("");
		this.hours6Item.Name = Strings.Lookup("");
		this.hours6Item.OptionGroup = "1";
		this.hours6Item.Stretch = true;
		this.hours6Item.Text = Strings.Lookup("");
		this.hours12Item.Name = Strings.Lookup("");
		this.hours12Item.OptionGroup = "1";
		this.hours12Item.Stretch = true;
		this.hours12Item.Text = Strings.Lookup("");
		this.daysHeader.BackColor = Color.FromArgb(221, 231, 238);
		this.daysHeader.BorderSide = eBorderSide.Top;
		this.daysHeader.BorderType = eBorderType.SingleLine;
		this.daysHeader.Font = new Font(Strings.Lookup(""), 8.25f, FontStyle.Bold, GraphicsUnit.Point);
		this.daysHeader.ForeColor = Color.FromArgb(0, 21, 110);
		this.daysHeader.Name = Strings.Lookup("");
		this.daysHeader.PaddingBottom = 3;
		this.daysHeader.PaddingLeft = 10;
		this.daysHeader.PaddingTop = 3;
		this.daysHeader.SingleLineColor = Color.FromArgb(197, 197, 197);
		this.daysHeader.Text = Strings.Lookup("");
		this.daysHeader.Width = 128;
		this.days1Item.Name = Strings.Lookup("");
		this.days1Item.OptionGroup = "1";
		this.days1Item.Stretch = true;
		this.days1Item.Text = Strings.Lookup("");
		this.days2Item.Name = Strings.Lookup("");
		this.days2Item.OptionGroup = "1";
		this.days2Item.Stretch = true;
		this.days2Item.Text = Strings.Lookup("");
		this.days5Item.Name = Strings.Lookup("");
		this.days5Item.OptionGroup = "1";
		this.days5Item.Stretch = true;
		this.days5Item.Text = Strings.Lookup("");
		this.weeksHeader.BackColor = Color.FromArgb(221, 231, 238);
		this.weeksHeader.BorderSide = eBorderSide.Top;
		this.weeksHeader.BorderType = eBorderType.SingleLine;
		this.weeksHeader.Font = new Font(Strings.Lookup(""), 8.25f, FontStyle.Bold, GraphicsUnit.Point);
		this.weeksHeader.ForeColor = Color.FromArgb(0, 21, 110);
		this.weeksHeader.Name = Strings.Lookup("");
		this.weeksHeader.PaddingBottom = 3;
		this.weeksHeader.PaddingLeft = 10;
		this.weeksHeader.PaddingTop = 3;
		this.weeksHeader.SingleLineColor = Color.FromArgb(197, 197, 197);
		this.weeksHeader.Text = Strings.Lookup("");
		this.weeksHeader.Width = 128;
		this.days7Item.Name = Strings.Lookup("");
		this.days7Item.OptionGroup = "1";
		this.days7Item.Stretch = true;
		this.days7Item.Text = Strings.Lookup("");
		this.days14Item.Name = Strings.Lookup("");
		this.days14Item.OptionGroup = "1";
		this.days14Item.Stretch = true;
		this.days14Item.Text = Strings.Lookup("");
		this.days21Item.Name = Strings.Lookup("");
		this.days21Item.OptionGroup = "1";
		this.days21Item.Stretch = true;
		this.days21Item.Text = Strings.Lookup("");
		this.monthsHeader.BackColor = Color.FromArgb(221, 231, 238);
		this.monthsHeader.BorderSide = eBorderSide.Top;
		this.monthsHeader.BorderType = eBorderType.SingleLine;
		this.monthsHeader.Font = new Font(Strings.Lookup(""), 8.25f, FontStyle.Bold, GraphicsUnit.Point);
		this.monthsHeader.ForeColor = Color.FromArgb(0, 21, 110);
		this.monthsHeader.Name = Strings.Lookup("");
		this.monthsHeader.PaddingBottom = 3;
		this.monthsHeader.PaddingLeft = 10;
		this.monthsHeader.PaddingTop = 3;
		this.monthsHeader.SingleLineColor = Color.FromArgb(197, 197, 197);
		this.monthsHeader.Text = Strings.Lookup("");
		this.monthsHeader.Width = 128;
		this.days30Item.Name = Strings.Lookup("");
		this.days30Item.OptionGroup = "1";
		this.days30Item.Stretch = true;
		this.days30Item.Text = Strings.Lookup("");
		this.days60Item.Name = Strings.Lookup("");
		this.days60Item.OptionGroup = "1";
		this.days60Item.Stretch = true;
		this.days60Item.Text = Strings.Lookup("");
		this.days90Item.Name = Strings.Lookup("");
		this.days90Item.OptionGroup = "1";
		this.days90Item.Stretch = true;
		this.days90Item.Text = Strings.Lookup("");
		this.days120Item.Name = Strings.Lookup("");
		this.days120Item.OptionGroup = "1";
		this.days120Item.Stretch = true;
		this.days120Item.Text = Strings.Lookup("");
		this.yearsHeader.BackColor = Color.FromArgb(221, 231, 238);
		this.yearsHeader.BorderSide = eBorderSide.Top;
		this.yearsHeader.BorderType = eBorderType.SingleLine;
		this.yearsHeader.Font = new Font(Strings.Lookup(""), 8.25f, FontStyle.Bold, GraphicsUnit.Point);
		this.yearsHeader.ForeColor = Color.FromArgb(0, 21, 110);
		this.yearsHeader.Name = Strings.Lookup("");
		this.yearsHeader.PaddingBottom = 3;
		this.yearsHeader.PaddingLeft = 10;
		this.yearsHeader.PaddingTop = 3;
		this.yearsHeader.SingleLineColor = Color.FromArgb(197, 197, 197);
		this.yearsHeader.Text = Strings.Lookup("");
		this.yearsHeader.Width = 128;
		this.days182Item.Name = Strings.Lookup("");
		this.days182Item.OptionGroup = "1";
		this.days182Item.Stretch = true;
		this.days182Item.Text = Strings.Lookup("");
		this.days365Item.Name = Strings.Lookup("");
		this.days365Item.OptionGroup = "1";
		this.days365Item.Stretch = true;
		this.days365Item.Text = Strings.Lookup("");
		this.hiddenItem.Name = Strings.Lookup("");
		this.hiddenItem.Stretch = true;
		this.hiddenItem.Text = Strings.Lookup("");
		this.hiddenItem.Visible = false;
		this.durationSlider.BackgroundStyle.CornerType = eCornerType.Square;
		this.durationSlider.LabelVisible = false;
		this.durationSlider.Location = new Point(0, 47);
		this.durationSlider.Minimum = 1;
		this.durationSlider.Name = Strings.Lookup("");
		this.durationSlider.Size = new Size(132, 23);
		this.durationSlider.TabIndex = 4;
		this.durationSlider.Text = Strings.Lookup("");
		this.durationSlider.Value = 1;
		this.superTooltip.AntiAlias = false;
		this.superTooltip.LicenseKey = Strings.Lookup("");
		this.superTooltip.PositionBelowControl = false;
		this.durationEditor.BackColor = Color.FromArgb(204, 210, 224);
		this.durationEditor.Location = new Point(0, 24);
		this.durationEditor.Name = Strings.Lookup("");
		this.durationEditor.Size = new Size(132, 24);
		this.durationEditor.TabIndex = 5;
		this.durationEditor.Duration = TimeSpan.Parse(Strings.Lookup(""));
		this.AutoScaleMode = AutoScaleMode.None;
		this.BackColor = Color.Transparent;
		base.Controls.Add(this.durationEditor);
		base.Controls.Add(this.durationSlider);
		base.Controls.Add(this.ribbonBar);
		base.Controls.Add(this.durationCombo);
		base.Name = Strings.Lookup("");
		this.Size = new Size(336, 161);
		((ISupportInitialize)this.durationCombo).EndInit();
		base.ResumeLayout(false);
	}
}
