/*
 * Fields of a duration picker. It combines a combo box, a slider, a nested DurationEditor and a
 * ribbon bar of preset buttons grouped under minute, hour, day, week, month and year headers.
 */
using System;
using System.ComponentModel;
using DevComponents.DotNetBar;
using Infragistics.Win.UltraWinEditors;

internal partial class DurationPicker2
{
	private IContainer components;
	/// <summary>
	/// These two fields mirror the same pair in DurationEditor.
	/// </summary>
	private bool isUpdating;
	private TimeSpan duration;
	private LabelItem titleLabel;
	private UltraComboEditor durationCombo;
	private RibbonBar ribbonBar;
	private ButtonItem presetsButton;
	private LabelItem minutesHeader;
	private ButtonItem minutes5Item;
	private ButtonItem minutes10Item;
	private ButtonItem minutes15Item;
	private ButtonItem minutes20Item;
	private ButtonItem minutes30Item;
	private ButtonItem minutes45Item;
	private LabelItem hoursHeader;
	private ButtonItem hours1Item;
	private ButtonItem hours6Item;
	private ButtonItem hours12Item;
	private LabelItem daysHeader;
	private ButtonItem days1Item;
	private ButtonItem days2Item;
	private ButtonItem days5Item;
	private LabelItem weeksHeader;
	/// <summary>
	/// The week presets are named by day counts: 7, 14 and 21.
	/// </summary>
	private ButtonItem days7Item;
	private ButtonItem days14Item;
	private ButtonItem days21Item;
	private LabelItem monthsHeader;
	/// <summary>
	/// The month and year presets are also named in days, from 30 to 120, then 182 and 365.
	/// </summary>
	private ButtonItem days30Item;
	private ButtonItem days60Item;
	private ButtonItem days90Item;
	private ButtonItem days120Item;
	private LabelItem yearsHeader;
	private ButtonItem days182Item;
	private ButtonItem days365Item;
	private ButtonItem hiddenItem;
	private DevComponents.DotNetBar.Controls.Slider durationSlider;
	private SuperTooltip superTooltip;
	private DurationEditor durationEditor;
}
