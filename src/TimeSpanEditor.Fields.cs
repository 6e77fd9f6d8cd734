using System.ComponentModel;
using DevComponents.DotNetBar;
using Infragistics.Win.UltraWinEditors;

internal partial class TimeSpanEditor
{
	private bool isUpdating;
	private IContainer components;
	private SuperTooltip superTooltip;
	private UltraNumericEditor daysEditor;
	private UltraNumericEditor hoursEditor;
	private UltraNumericEditor minutesEditor;
}
