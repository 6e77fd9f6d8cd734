/*
 * Holds the state of a duration editor: the current span, an update-in-progress flag, and separate
 * numeric editors for days, hours and minutes.
 */
using System;
using System.ComponentModel;
using DevComponents.DotNetBar;
using Infragistics.Win.UltraWinEditors;

internal partial class DurationEditor
{
	private bool isUpdating;
	private TimeSpan duration;
	private IContainer components;
	private SuperTooltip superTooltip;
	private UltraNumericEditor daysEditor;
	private UltraNumericEditor hoursEditor;
	private UltraNumericEditor minutesEditor;
}
