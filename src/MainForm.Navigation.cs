/*
 * Drives automatic stepping of the active view's time range and the back/forward navigation
 * history. A timer handler counts ticks against the configured delay. When the delay is reached,
 * it shifts the session's visible range by a step. The step is built from AutoNavOptions and
 * applied only if the renewal check accepts the new range. Menu handlers write Scale, MaxItems,
 * Window, MaxRows and Mode on that same shared options object, which the tick, tooltip and
 * menu-check code read back. History menus are rebuilt from the session's history queue on each
 * popup, and OnNavigationChanged applies the current entry and refreshes button enablement.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Image = System.Drawing.Image;

public partial class MainForm : ThemedRibbonForm
{
	/// <summary>
	/// Each tick adds one to autoNavTickCount, and a step happens only once the count reaches the
	/// delay's total seconds, after which the count restarts. For example, with a 3-second delay,
	/// ticks 1 and 2 return at once and tick 3 steps, because 3 &lt; 3 is false.
	/// </summary>
	private void OnAutoNavTimerTick(object sender, EventArgs e)
	{
		TimeSpan timeSpan = AppSettings2.AppSettings.AutoNavigationDelay;
		autoNavTickCount++;
		if (!((double)autoNavTickCount < timeSpan.TotalSeconds))
		{
			autoNavTickCount = 0;
			TimelineOptions options = ActiveView.Session.AutoNavOptions;
			TimeSpan period = ActiveView.Session.VisibleRange.Duration;
			// The numeric value of Mode is the step multiplier, so its sign sets the direction;
			// the sbyte cast lets it be negative.
			int num = (sbyte)options.Mode;
			// Seconds scale shifts by delay × MaxItems, Hours scale shifts by Window, and any
			// other scale shifts by a percentage of the visible duration. For example, a 2-hour
			// range with MaxRows 25 moves 30 minutes per step.
			DateTimeRange val = (DateTimeRange)(options.Scale switch
			{
				Quadrant2.Seconds => DateTimeRange.Shift(ActiveView.Session.VisibleRange, (double)num * timeSpan * (double)options.MaxItems), 
				Quadrant2.Hours => DateTimeRange.Shift(ActiveView.Session.VisibleRange, (double)num * options.Window), 
				_ => DateTimeRange.Shift(ActiveView.Session.VisibleRange, (double)num * period * ((double)options.MaxRows * 0.01)), 
			});
			DateTimeRange range = val;
			DateTimeRange renewedRange = default(DateTimeRange);
			// If the candidate range is refused, the visible range stays as it was.
			// ToggleAutoNavigation then sees the timer running and stops it, and the restricted
			// notice is shown.
			if (!ProductCatalog.ProductDefinitions.TryRenew(range, out renewedRange, Priority.None, default(AccessOptions)))
			{
				ToggleAutoNavigation();
				AccessChecker.ShowRestricted(ProductCatalog.ProductDefinitions.RenewalWindow, Priority.Normal, default(AccessOptions));
			}
			else
			{
				ActiveView.Session.VisibleRange = val;
				// userhaschangedtime is passed as true so the reload treats the new range as a
				// time change.
				ActiveView.Reload(userhaschangedtime: true, setelements: false);
			}
		}
	}

	private void OnAutoNavToggleClick(object sender, EventArgs e)
	{
		ToggleAutoNavigation();
	}

	/// <summary>
	/// Chooses one of three tooltips: one while the mouse is over the button's expand part, one
	/// while auto navigation runs, and otherwise a summary of direction and step size.
	/// </summary>
	private void ShowNavigationTooltip(object sender, MouseEventArgs e)
	{
		IComponent o = (IComponent)sender;
		if (autoNavButton.IsMouseOverExpand)
		{
			tooltipManager.SetSuperTooltip(o, new SuperTooltipInfo(Strings.Lookup(""), "", Strings.Lookup(""), null, null, (eTooltipColor)18));
			return;
		}
		TimelineOptions options = ActiveView.Session.AutoNavOptions;
		TimeSpan span = TimeSpan.FromSeconds(options.MaxItems);
		if (autoNavTimer.Enabled)
		{
			tooltipManager.SetSuperTooltip(o, new SuperTooltipInfo(Strings.Lookup(""), "", Strings.Lookup(""), null, null, (eTooltipColor)18));
			return;
		}
		// Holds one step description per scale, and the array is indexed with (int)Scale - 1. A
		// Scale whose numeric value lies outside 1 to 3 throws IndexOutOfRangeException here.
		string[] array = new string[3]
		{
			DateTimeHelpers.FormatDuration(span) + Strings.Lookup(""),
			DateTimeHelpers.FormatDuration(options.Window) + Strings.Lookup(""),
			($"{options.MaxRows}{Strings.Lookup("")}")
		};
		tooltipManager.SetSuperTooltip(o, new SuperTooltipInfo(Strings.Lookup(""), "", $"{Strings.Lookup("")}{EnumAttributes.GetKeyedDisplayName<KeyGlyph>(options.Mode, Strings.Lookup(""), null)}{Strings.Lookup("")}{array[(int)options.Scale - 1]}", null, null, (eTooltipColor)18));
	}

	/// <summary>
	/// Marks the preset item that matches the current value, and any value without a preset marks
	/// that scale's Custom item. Only Checked = true is set here.
	/// </summary>
	private void UpdateIntervalMenuChecks(object sender, PopupOpenEventArgs e)
	{
		TimelineOptions options = ActiveView.Session.AutoNavOptions;
		Quadrant2 scale = options.Scale;
		switch (scale)
		{
		case Quadrant2.Seconds:
			switch (options.MaxItems)
			{
			case 100:
				stepMultiplier100Item.Checked = true;
				break;
			case 1000:
				stepMultiplier1000Item.Checked = true;
				break;
			case 10000:
				stepMultiplier10000Item.Checked = true;
				break;
			case 100000:
				stepMultiplier100000Item.Checked = true;
				break;
			default:
				stepMultiplierCustomItem.Checked = true;
				break;
			}
			break;
		case Quadrant2.Hours:
			// The hours are truncated before matching, so a 90-minute window gives 1 and checks
			// the 1-hour item. The checked cast throws OverflowException if the hour count exceeds
			// the int range.
			switch (checked((int)options.Window.TotalHours))
			{
			case 1:
				stepHours1Item.Checked = true;
				break;
			case 6:
				stepHours6Item.Checked = true;
				break;
			case 12:
				stepHours12Item.Checked = true;
				break;
			case 24:
				stepHours24Item.Checked = true;
				break;
			default:
				stepHoursCustomItem.Checked = true;
				break;
			}
			break;
		case Quadrant2.Percent:
			switch (options.MaxRows)
			{
			case 10:
				stepPercent10Item.Checked = true;
				break;
			case 25:
				stepPercent25Item.Checked = true;
				break;
			case 50:
				stepPercent50Item.Checked = true;
				break;
			case 100:
				stepPercent100Item.Checked = true;
				break;
			default:
				stepPercentCustomItem.Checked = true;
				break;
			}
			break;
		}
		// A Mode other than Backward or Forward leaves both direction items as they are.
		switch (options.Mode)
		{
		case KeyGlyph.Backward:
			directionBackwardItem.Checked = true;
			break;
		case KeyGlyph.Forward:
			directionForwardItem.Checked = true;
			break;
		}
	}

	/// <summary>
	/// The sender is matched by reference to the three Custom items, and any other sender leaves
	/// None so no dialog opens.
	/// </summary>
	private void OnCustomIntervalClicked(object sender, EventArgs e)
	{
		Quadrant2 scale = Quadrant2.None;
		if (object.ReferenceEquals(sender, stepMultiplierCustomItem))
		{
			scale = Quadrant2.Seconds;
		}
		else if (object.ReferenceEquals(sender, stepHoursCustomItem))
		{
			scale = Quadrant2.Hours;
		}
		else if (object.ReferenceEquals(sender, stepPercentCustomItem))
		{
			scale = Quadrant2.Percent;
		}
		if (scale != Quadrant2.None)
		{
			ShowIntervalDialog(scale);
		}
	}

	/// <summary>
	/// The dialog receives the session's live AutoNavOptions object and is disposed by the using
	/// declaration after it closes. OnCustomIntervalClicked discards the returned result.
	/// </summary>
	private DialogResult ShowIntervalDialog(Quadrant2 mode)
	{
		using IntervalDialog dialog = new IntervalDialog();
		dialog.Settings = ActiveView.Session.AutoNavOptions;
		dialog.Mode = mode;
		return dialog.ShowDialog(this);
	}

	/// <summary>
	/// Sets the scale to Seconds and then picks MaxItems from the sender's name. The first name
	/// matched gives 100, the next two give 1000 and 10000, and any other name, including a
	/// non-ButtonItem sender, falls to 100000.
	/// </summary>
	private void SetIntervalMilliseconds(object sender, EventArgs e)
	{
		TimelineOptions options = ActiveView.Session.AutoNavOptions;
		options.Scale = Quadrant2.Seconds;
		string a = (sender as ButtonItem)?.Name;
		string text = a;
		if (!(text == Strings.Lookup("")))
		{
			if (text == Strings.Lookup(""))
			{
				options.MaxItems = 1000;
			}
			else if (text == Strings.Lookup(""))
			{
				options.MaxItems = 10000;
			}
			else
			{
				options.MaxItems = 100000;
			}
		}
		else
		{
			options.MaxItems = 100;
		}
	}

	/// <summary>
	/// Same pattern for the Hours scale: the matched names give 1, 6 or 12 hours, and any other
	/// name gives a full day.
	/// </summary>
	private void SetIntervalDuration(object sender, EventArgs e)
	{
		TimelineOptions options = ActiveView.Session.AutoNavOptions;
		options.Scale = Quadrant2.Hours;
		string a = (sender as ButtonItem)?.Name;
		string text = a;
		if (!(text == Strings.Lookup("")))
		{
			if (text == Strings.Lookup(""))
			{
				options.Window = DateTimeHelpers.SixHours;
			}
			else if (text == Strings.Lookup(""))
			{
				options.Window = DateTimeHelpers.TwelveHours;
			}
			else
			{
				options.Window = DateTimeHelpers.Day;
			}
		}
		else
		{
			options.Window = DateTimeHelpers.Hour;
		}
	}

	/// <summary>
	/// Same pattern for the Percent scale: the matched names give 10, 25 or 50, and any other name
	/// gives 100 percent of the visible duration per step.
	/// </summary>
	private void SetIntervalCount(object sender, EventArgs e)
	{
		TimelineOptions options = ActiveView.Session.AutoNavOptions;
		options.Scale = Quadrant2.Percent;
		string a = (sender as ButtonItem)?.Name;
		string text = a;
		if (!(text == Strings.Lookup("")))
		{
			if (text == Strings.Lookup(""))
			{
				options.MaxRows = 25;
			}
			else if (text == Strings.Lookup(""))
			{
				options.MaxRows = 50;
			}
			else
			{
				options.MaxRows = 100;
			}
		}
		else
		{
			options.MaxRows = 10;
		}
	}

	/// <summary>
	/// Sets the step direction to Forward; the tick later turns Mode into the multiplier's sign.
	/// </summary>
	private void SetRepeatEnabled(object sender, EventArgs e)
	{
		ActiveView.Session.AutoNavOptions.Mode = KeyGlyph.Forward;
	}

	/// <summary>
	/// Sets the step direction to Backward.
	/// </summary>
	private void SetRepeatDisabled(object sender, EventArgs e)
	{
		ActiveView.Session.AutoNavOptions.Mode = KeyGlyph.Backward;
	}

	/// <summary>
	/// Starts or stops auto navigation according to the timer's state, keeping the button image,
	/// button text, session flag and timer in step with each other.
	/// </summary>
	private void ToggleAutoNavigation()
	{
		if (!autoNavTimer.Enabled)
		{
			autoNavButton.Image = AlertStyle.StopIcon;
			autoNavButton.Text = Strings.Lookup("");
			ActiveView.Session.SetAutoNavigating(newdatetimesense: true);
			autoNavTimer.Enabled = true;
		}
		else
		{
			autoNavButton.Image = AlertStyle.PlayIcon;
			autoNavButton.Text = Strings.Lookup("");
			ActiveView.Session.SetAutoNavigating(newdatetimesense: false);
			autoNavTimer.Enabled = false;
			// When the setting allows it, stopping records the range that was reached as one
			// AutoNavigation history entry.
			if (AppSettings2.AppSettings.NavigationHistoryIncludeAutoNav)
			{
				ActiveView.Session.History.AddEntry(ActiveView.Session.VisibleRange, ActiveView.Session.ZoomSpan, CurrentViewKind, ProcessPhase.AutoNavigation, false);
			}
		}
	}

	/// <summary>
	/// Resumes the timer only if the session is still marked as auto-navigating. The button,
	/// session flag and tick count are left untouched, so the count continues where it paused.
	/// </summary>
	internal void EnableAutoNavControls()
	{
		if (ActiveView.Session.Navigation.IsAutoNavigating)
		{
			autoNavTimer.Enabled = true;
		}
	}

	internal void DisableAutoNavControls()
	{
		if (ActiveView.Session.Navigation.IsAutoNavigating)
		{
			autoNavTimer.Enabled = false;
		}
	}

	private void OpenIntervalDialog(object sender, MouseEventArgs e)
	{
		ShowIntervalDialog(Quadrant2.Seconds);
	}

	/// <summary>
	/// Unlike ClearTooltip, this checks the sender's type first and does nothing for a sender that
	/// is not an IComponent.
	/// </summary>
	private void ShowEmptyTooltip(object sender, EventArgs e)
	{
		Image image = null;
		_ = AppSettings2.AppSettings.TooltipTheme;
		if (sender is IComponent component)
		{
			tooltipManager.SetSuperTooltip(component, new SuperTooltipInfo(Strings.Lookup(""), "", Strings.Lookup(""), image, null, (eTooltipColor)18));
		}
	}

	/// <summary>
	/// Opens the recent-items window modeless and topmost, owned by the active view, with
	/// StartPosition set to Manual.
	/// </summary>
	private void OpenHistoryWindow(object sender, MouseEventArgs e)
	{
		RecentItemsDialog dialog = new RecentItemsDialog();
		dialog.SetOwner(ActiveView);
		dialog.StartPosition = FormStartPosition.Manual;
		dialog.TopMost = true;
		dialog.Show();
	}

	private void ClearTooltip(object sender, EventArgs e)
	{
		Image image = null;
		_ = AppSettings2.AppSettings.TooltipTheme;
		// The sender is cast directly, so a sender that is not an IComponent throws
		// InvalidCastException.
		tooltipManager.SetSuperTooltip((IComponent)sender, new SuperTooltipInfo(Strings.Lookup(""), "", Strings.Lookup(""), image, null, (eTooltipColor)18));
	}

	/// <summary>
	/// Detaches NavigateToHistoryItem from each old sub item before clearing the list, so a rebuilt
	/// menu does not leave handlers on the removed items. Any exception from the detach is
	/// swallowed.
	/// </summary>
	private void ClearHistoryMenuItems(ButtonItem parent)
	{
		foreach (ButtonItem subItem in ((BaseItem)parent).SubItems)
		{
			try
			{
				subItem.Click -= NavigateToHistoryItem;
			}
			catch
			{
			}
		}
		((BaseItem)parent).SubItems.Clear();
	}

	private void NavigateToHistoryItem(object sender, EventArgs e)
	{
		if (sender is ButtonItem buttonItem)
		{
			// Tag holds the absolute history index assigned by the populate methods, and a missing
			// or non-numeric tag converts to index 0.
			ActiveView.Session.History.GoTo(ValueConversions.ToIntFromNumeric(buttonItem.Tag, 0));
		}
	}

	private void OnNavigationHistoryAction(object sender, EventArgs e)
	{
		ActiveView.Session.History.Clear();
	}

	private void ShowBackTooltip(object sender, EventArgs e)
	{
		ButtonItem buttonItem = sender as ButtonItem;
		if (!(buttonItem is null) && ((BaseItem)buttonItem).Enabled)
		{
			// Only an enabled button gets a new tooltip; a disabled one keeps whatever tooltip it
			// had.
			tooltipManager.SetSuperTooltip((IComponent)buttonItem, new SuperTooltipInfo(Strings.Lookup(""), "", ActiveView.Session.History.Previous.Description, null, null, (eTooltipColor)18));
		}
	}

	private void NavigateBack(object sender, EventArgs e)
	{
		ActiveView.Session.History.Step(KeyGlyph.Backward, 1);
	}

	private void ShowPreviousTooltip(object sender, EventArgs e)
	{
		ButtonItem buttonItem = sender as ButtonItem;
		if (!(buttonItem is null) && ((BaseItem)buttonItem).Enabled)
		{
			// Reads First with a null-conditional, so an empty history gives a null description.
			tooltipManager.SetSuperTooltip((IComponent)buttonItem, new SuperTooltipInfo(Strings.Lookup(""), "", ActiveView.Session.History.First?.Description, null, null, (eTooltipColor)18));
		}
	}

	/// <summary>
	/// Rebuilds the back menu nearest entry first, capped by the setting and by the current index.
	/// For example, with Index 5 and a setting of 3, the items are tagged 4, 3 and 2.
	/// </summary>
	private void PopulateBackMenu(object sender, PopupOpenEventArgs e)
	{
		if (!(sender is ButtonItem buttonItem))
		{
			return;
		}
		ClearHistoryMenuItems(buttonItem);
		ItemQueue history = ActiveView.Session.History;
		int num = Math.Min(AppSettings2.AppSettings.NavigationHistoryStepItems, history.Index);
		for (int i = 1; i <= num; i++)
		{
			ReminderItem entry = history[history.Index - i];
			ButtonItem buttonItem2 = new ButtonItem();
			((BaseItem)buttonItem2).Name = Strings.Lookup("") + i.ToString();
			((BaseItem)buttonItem2).Text = ((entry.Options != ProcessPhase.ViewChange) ? entry.Label : (EnumAttributes.GetDisplayName(history[history.Index - i - 1].Settings) + Strings.Lookup("") + EnumAttributes.GetDisplayName(entry.Settings)));
			((BaseItem)buttonItem2).Tag = history.Index - i;
			ButtonItem buttonItem3 = buttonItem2;
			if (AppSettings2.AppSettings.NavigationHistoryIncludeView)
			{
				// viewImages is indexed with (int)Settings - 1, so the view values must start at
				// 1.
				buttonItem3.Image = viewImages[(int)entry.Settings - 1];
			}
			tooltipManager.SetSuperTooltip((IComponent)buttonItem3, new SuperTooltipInfo(Strings.Lookup(""), "", entry.Description, null, null, (eTooltipColor)18));
			((BaseItem)buttonItem3).Click += NavigateToHistoryItem;
			((BaseItem)buttonItem).SubItems.Add((BaseItem)buttonItem3);
		}
	}

	private void ResetNavigationHistory(object sender, EventArgs e)
	{
		ActiveView.Session.History.Reset();
	}

	private void ShowNextTooltip(object sender, EventArgs e)
	{
		ButtonItem buttonItem = sender as ButtonItem;
		if (!(buttonItem is null) && ((BaseItem)buttonItem).Enabled)
		{
			tooltipManager.SetSuperTooltip((IComponent)buttonItem, new SuperTooltipInfo(Strings.Lookup(""), "", ActiveView.Session.History.Next.Description, null, null, (eTooltipColor)18));
		}
	}

	private void NavigateForward(object sender, EventArgs e)
	{
		ActiveView.Session.History.Step(KeyGlyph.Forward, 1);
	}

	private void ShowLastTooltip(object sender, EventArgs e)
	{
		ButtonItem buttonItem = sender as ButtonItem;
		if (!(buttonItem is null) && ((BaseItem)buttonItem).Enabled)
		{
			tooltipManager.SetSuperTooltip((IComponent)buttonItem, new SuperTooltipInfo(Strings.Lookup(""), "", ActiveView.Session.History.Last?.Description, null, null, (eTooltipColor)18));
		}
	}

	private void PopulateForwardMenu(object sender, PopupOpenEventArgs e)
	{
		if (!(sender is ButtonItem buttonItem))
		{
			return;
		}
		ClearHistoryMenuItems(buttonItem);
		ItemQueue history = ActiveView.Session.History;
		// The number of entries after the current one is Count - 1 - Index. For example, Count 10
		// and Index 5 leave 4 entries, capped by the setting.
		int num = Math.Min(AppSettings2.AppSettings.NavigationHistoryStepItems, history.Count - 1 - history.Index);
		for (int i = 1; i <= num; i++)
		{
			ReminderItem entry = history[history.Index + i];
			ButtonItem buttonItem2 = new ButtonItem();
			((BaseItem)buttonItem2).Name = Strings.Lookup("") + i.ToString();
			((BaseItem)buttonItem2).Text = ((entry.Options != ProcessPhase.ViewChange) ? entry.Label : (EnumAttributes.GetDisplayName(history[history.Index + i - 1].Settings) + Strings.Lookup("") + EnumAttributes.GetDisplayName(entry.Settings)));
			((BaseItem)buttonItem2).Tag = history.Index + i;
			ButtonItem buttonItem3 = buttonItem2;
			if (AppSettings2.AppSettings.NavigationHistoryIncludeView)
			{
				buttonItem3.Image = viewImages[(int)entry.Settings - 1];
			}
			tooltipManager.SetSuperTooltip((IComponent)buttonItem3, new SuperTooltipInfo(Strings.Lookup(""), "", entry.Description, null, null, (eTooltipColor)18));
			((BaseItem)buttonItem3).Click += NavigateToHistoryItem;
			((BaseItem)buttonItem).SubItems.Add((BaseItem)buttonItem3);
		}
	}

	private void OnClearHistoryClicked(object sender, EventArgs e)
	{
		ActiveView.Session.History.Clear();
	}

	/// <summary>
	/// Only a change of Mode 0 applies the current history entry. A range entry sets the range,
	/// zoom level, zoom span, session values and reloads the view. A ViewChange entry switches the
	/// view only if it differs from the current one. Every kind of change refreshes the buttons,
	/// except when there is no active view.
	/// </summary>
	private static void OnNavigationChanged(MainForm form, ChangeArgs<ReminderItem> args)
	{
		if (((EnumValueHolder<NavigationItemKind, ReminderItem>)args).Mode == 0)
		{
			ExportableView view = form.ActiveView;
			if (view is null)
			{
				return;
			}
			ReminderItem current = view.Session.History.Current;
			if (current.Options != ProcessPhase.ViewChange)
			{
				form.ApplyRange(current.Owner);
				form.SetZoomLevel(current.Interval);
				form.SetZoomSpanSilently(current.Owner.Duration);
				view.Session.VisibleRange = current.Owner;
				view.Session.ZoomSpan = current.Interval;
				view.Reload(userhaschangedtime: true, setelements: false);
			}
			else if (form.CurrentViewKind != current.Settings)
			{
				form.SwitchView(current.Settings, false, false);
			}
		}
		form.UpdateNavigationButtons(args.Queue.Position);
	}

	private void UpdateNavigationButtons(Pip? position = default(Pip?))
	{
		// Without an argument, the position comes from the active history. Pip.Both is the
		// fallback when any link in that chain is null.
		Pip current = position ?? ActiveView?.Session?.History?.Position ?? Pip.Both;
		// Back, First and the back menu item share one enablement; Forward and Last share the
		// other.
		navBackButton.Enabled = !CoreUtilities.HasFirstFlag(current);
		navFirstButton.Enabled = navBackButton.Enabled;
		navBackMenuItem.Enabled = navBackButton.Enabled;
		navForwardButton.Enabled = !CoreUtilities.HasSecondFlag(current);
		navLastButton.Enabled = navForwardButton.Enabled;
	}

	/// <summary>
	/// Moves the end of the visible range to start + offset. For example, a 10:00 start with a
	/// 2-hour offset gives a 12:00 end.
	/// </summary>
	private void ShiftNavigationTime(TimeSpan offset)
	{
		DateTime dateTime = ActiveView.Session.VisibleRange.Start + offset;
		// The flag is raised only around the picker assignment so that handlers checking it can
		// tell this change was made in code.
		suppressTimePickerEvents = true;
		timePicker.Value = dateTime;
		suppressTimePickerEvents = false;
		ApplyViewRange(ActiveView, ActiveView.Session.VisibleRange.WithEnd(dateTime), true);
	}
}
