/*
 * Holds the fields of a duration picker: a ribbon bar with preset buttons grouped under hour, day,
 * week, month and year labels, plus a combo editor, a slider and a tooltip. The current span is
 * kept in duration, alongside an isUpdating flag.
 */
using DevComponents.DotNetBar;

namespace QuaraRa
{
	using Slider = DevComponents.DotNetBar.Controls.Slider;

	internal partial class DurationPicker
	{
		private System.ComponentModel.IContainer components;
		private bool isUpdating;
		private System.TimeSpan duration;
		private RibbonBar ribbonBar;
		private ButtonItem presetsButton;
		private LabelItem hoursLabel;
		private ButtonItem hour1Button;
		private ButtonItem hours6Button;
		private ButtonItem hours12Button;
		private LabelItem daysLabel;
		private ButtonItem day1Button;
		private ButtonItem days2Button;
		private ButtonItem days5Button;
		private LabelItem weeksLabel;
		private ButtonItem week1Button;
		private ButtonItem weeks2Button;
		private ButtonItem weeks3Button;
		private LabelItem monthsLabel;
		/// <summary>
		/// The month group's presets are named by day counts, and the year group opens with a
		/// six-month preset.
		/// </summary>
		private ButtonItem days30Button;
		private ButtonItem days60Button;
		private ButtonItem days90Button;
		private ButtonItem days120Button;
		private LabelItem yearsLabel;
		private ButtonItem months6Button;
		private ButtonItem year1Button;
		private ButtonItem years2Button;
		private ButtonItem hiddenButton;
		private LabelItem footerLabel;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor durationCombo;
		private Slider amountSlider;
		private SuperTooltip superTooltip;
	}
}
