/*
 * Keeps the active view's time window and sampling step in line with the date input, duration
 * selector and step selector. User edits come through handlers and dialogs into NavigateToDate,
 * ApplyViewRange or ApplyZoom. Those methods keep the range-to-step ratio within bounds, record
 * navigation history, set the session viewport or step, and reload the view. SetSelectionDuration,
 * SetDisplayedDate and SetZoomLevel raise a suppress flag around each control write, so the
 * control's own change event does not feed back into navigation.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Image = System.Drawing.Image;

public partial class MainForm : ThemedRibbonForm
{
	/// <summary>
	/// The view's default format may replace both the range and the step, and the result is then
	/// kept between about 2 and 149 steps long. Example: with a step of 60s and a 3h range
	/// (10800s), the ratio is 180, so end becomes start + 149*60s = 2h29m. With a 30s range and a
	/// 60s step, end becomes start + 120s.
	/// </summary>
	private void ApplyViewRange(ExportableView view, DateTimeRange range, bool recordHistory = true)
	{
		TimeViewport? viewport = view.GetDefaultFormat(new TimeViewport(range, view.Session.Step));
		DateTimeRange sourceRange = (viewport.HasValue ? viewport.GetValueOrDefault().Range : range);
		TimeSpan sourceDuration = sourceRange.Duration;
		TimeSpan step = (viewport.HasValue ? viewport.GetValueOrDefault().Step : view.Session.Step);
		DateTime start = sourceRange.Start;
		DateTime end = sourceRange.End;
		TimeSpan adjustedDuration = sourceDuration;
		// Cutting back to 149 steps, not 150, keeps the adjusted ratio strictly under the limit.
		if (sourceDuration.TotalSeconds / step.TotalSeconds > 150.0)
		{
			end = start.AddSeconds(step.TotalSeconds * 149.0);
			adjustedDuration = end - start;
			SetSelectionDuration(adjustedDuration);
			SetDisplayedDate(end);
			DefaultInterpolatedStringHandler handler = new DefaultInterpolatedStringHandler(43, 3);
			handler.AppendLiteral("源时长度");
			handler.AppendFormatted(sourceDuration);
			handler.AppendLiteral("大于范围时间");
			handler.AppendFormatted(step);
			handler.AppendLiteral("自动调整调整近似值完成,调整结果为:");
			handler.AppendFormatted(adjustedDuration);
			handler.AppendLiteral("请注意,自动近似结果是一有损现象");
			MessageBox.Show(this, new MessageOptions(handler.ToStringAndClear(), "计算采样长度提示", MessageIcon.Warning, MessageButtons.OK, null), default(DialogButtonInfo), MessageFlags.None);
		}
		// This compares the original sourceDuration, not adjustedDuration, so it reacts only to a
		// source range no longer than one step.
		if (sourceDuration.TotalSeconds <= step.TotalSeconds)
		{
			end = start.AddSeconds(step.TotalSeconds * 2.0);
			adjustedDuration = end - start;
			SetSelectionDuration(adjustedDuration);
			SetDisplayedDate(end);
			DefaultInterpolatedStringHandler handler2 = new DefaultInterpolatedStringHandler(43, 3);
			handler2.AppendLiteral("源时长度");
			handler2.AppendFormatted(sourceDuration);
			handler2.AppendLiteral("小于范围时间");
			handler2.AppendFormatted(step);
			handler2.AppendLiteral("自动调整调整近似值完成,调整结果为:");
			handler2.AppendFormatted(adjustedDuration);
			handler2.AppendLiteral("请注意,自动近似结果是一有损现象");
			MessageBox.Show(this, new MessageOptions(handler2.ToStringAndClear(), "计算采样长度提示", MessageIcon.Warning, MessageButtons.OK, null), default(DialogButtonInfo), MessageFlags.None);
		}
		// Read before the viewport changes. It decides whether history is recorded as a background
		// entry and whether the zoom and pages follow.
		bool isActive = IsActiveView(view);
		sourceRange = new DateTimeRange(start, end);
		if (recordHistory && AppSettings2.AppSettings.NavigationHistoryIncludeStartDate)
		{
			view.Session.NavigationHistory.Record(sourceRange, step, view.ViewKind, ProcessPhase.WorkDate, !isActive);
		}
		view.Session.SetViewport(new TimeViewport(sourceRange, step), true);
		view.Reload(true, false);
		if (isActive)
		{
			// Reads back the session's current range after the reload rather than reusing
			// sourceRange.
			SetZoomSpanSilently(view.Session.CurrentRange.Duration);
			ApplyRangeToPages(view.Session.CurrentRange);
		}
	}

	private void NotifyDuration(TimeSpan duration)
	{
		// Skips changes written by SetSelectionDuration, which raises this flag during its write.
		if (!suppressDurationEvents)
		{
			ShiftNavigationTime(duration);
		}
	}

	internal void SetSelectionDuration(TimeSpan duration)
	{
		suppressDurationEvents = true;
		durationSelector.Duration = duration;
		suppressDurationEvents = false;
	}

	/// <summary>
	/// Treats date as the new end of the window and keeps the current start. A date at or before
	/// the current start asks the user first. On Yes, the window keeps its current length and ends
	/// at the target. Example: for a current range of 10:00–12:00 and a target of 09:00, the range
	/// becomes 07:00–09:00.
	/// </summary>
	private void NavigateToDate(DateTime date)
	{
		DateTime currentStart = ActiveView.Session.CurrentRange.Start;
		DateTime target = date;
		DateTime start = currentStart;
		DateTime end = target;
		if (target <= currentStart)
		{
			TimeSpan shift = currentStart - target;
			DefaultInterpolatedStringHandler handler = new DefaultInterpolatedStringHandler(25, 2);
			handler.AppendLiteral("当前时间已过,自动将开始时间延长");
			handler.AppendFormatted(shift);
			handler.AppendLiteral(" 变更为");
			handler.AppendFormatted(MarketFormatting.FormatDate(target - shift, null));
			handler.AppendLiteral("?");
			// The callback turns the chosen button into text. The branch depends only on whether
			// the dialog returns Yes, and the extra button returns Cancel.
			if (MessageBox.Show(this, new MessageOptions(handler.ToStringAndClear(), "计算采样长度提示", MessageIcon.Warning, MessageButtons.Yes | MessageButtons.No, delegate(MessageButtons button)
			{
				string result;
				if (button == MessageButtons.Yes)
				{
					result = "点击了是";
				}
				else
				{
					result = "点击了否";
				}
				return result;
			}), new DialogButtonInfo("取消", MessageResult.Cancel), MessageFlags.None) == MessageResult.Yes)
			{
				start = target - ActiveView.Session.CurrentRange.Duration;
				DateTimeRange extendedRange = new DateTimeRange(start, end);
				ApplyViewRange(ActiveView, extendedRange, true);
				ApplyRange(extendedRange);
			}
			else
			{
				// On No or Cancel, the date input goes back to the current end and the view is
				// left unchanged.
				SetDisplayedDate(ActiveView.Session.CurrentRange.End);
			}
		}
		else
		{
			// Moving forward: the window runs from the current start to the chosen date.
			// ApplyViewRange may then lengthen or shorten it to fit the step.
			DateTimeRange newRange = new DateTimeRange(start, end);
			ApplyRange(newRange);
			ApplyViewRange(ActiveView, newRange, true);
		}
	}

	private void OnSelectedDateChanged(object sender, EventArgs e)
	{
		// Ignores its own programmatic writes and any event before the view host is ready. The
		// control holds local time, and the session works in UTC.
		if (!suppressDateEvents && ViewHost.IsInitialized)
		{
			NavigateToDate(MarketFormatting.ToUtcTime(ValueConversions.ToDateTime(dateInput.Value, default(DateTime))));
		}
	}

	internal void SetDisplayedDate(DateTime date)
	{
		suppressDateEvents = true;
		// The control shows local time, so the UTC value is converted before display.
		dateInput.Value = MarketFormatting.ToLocalTime(date);
		suppressDateEvents = false;
	}

	private void ShowDurationDialog(object sender, MouseEventArgs e)
	{
		using ExpiryDialog dialog = new ExpiryDialog();
		ExportableView view = ActiveView;
		dialog.ExpiresOn = view.Session.CurrentRange.End;
		dialog.Duration = view.Session.CurrentRange.Duration;
		dialog.LoadValues();
		if (dialog.ShowDialog(this) == DialogResult.OK)
		{
			if (dialog.Mode == ExpiryMode.Duration)
			{
				SetSelectionDuration(dialog.Duration);
				ShiftNavigationTime(dialog.Duration);
			}
			else
			{
				SetDisplayedDate(dialog.ExpiresOn);
				NavigateToDate(dialog.ExpiresOn);
			}
		}
	}

	private void ShowComponentTooltip(object sender, EventArgs e)
	{
		// Attaches the help tooltip to whichever component raised the event. Senders that are not
		// components are ignored.
		if (!(sender is IComponent component))
		{
			return;
		}
		Image bodyImage = null;
		tooltipManager.SetSuperTooltip(component, new SuperTooltipInfo("定位当前日期/持续时间", "", "调整采样开始日期和采样时长,可自动在开始日期前后定位一个矩形窗口,用于数据计算.\r\n从第2步开始,数据计算区域为呈选中状态的窗口.\r\n\r\n第1步:在界⾯右上⻆调整采样开始时间和采样时长。Desc:\r\n Title、FullName、Description\r\n在界面第⼆步关键是前后偏移，请注意即使自动计算判断已相似时长、开始时间，如无采样时长、采样开始时间变更的状况下，也会自动计算显示在图形界面上。", bodyImage, null, eTooltipColor.System));
	}

	private static void ApplyRangeChange(MainForm form, ValueChangedArgs<DateTimeRange> change)
	{
		// Only changes from the active task reach the controls. Changes from other tasks are
		// dropped here.
		if (form.IsActiveTaskFor(change.Source))
		{
			form.ApplyRange(change.Value);
		}
	}

	private void OnZoomChanged(TimeSpan step)
	{
		// Ignores changes written by SetZoomLevel and events before the view host is ready.
		if (ViewHost.IsInitialized && !suppressZoomEvents)
		{
			ApplyZoom(ActiveView, step, true);
		}
	}

	internal void SetZoomLevel(TimeSpan step)
	{
		suppressZoomEvents = true;
		stepSelector.Duration = step;
		suppressZoomEvents = false;
	}

	/// <summary>
	/// Unlike ApplyViewRange, this keeps the range and adjusts the step instead. Example: for a 3h
	/// range, a 60s step gives a ratio of 180, so the step becomes 10800/150 = 72s. For a 1h range
	/// with a 2h step, the step becomes 30 min. Each adjustment updates the step selector silently
	/// and warns the user.
	/// </summary>
	private void ApplyZoom(ExportableView view, TimeSpan step, bool recordHistory = true)
	{
		TimeSpan requestedStep = step;
		TimeSpan rangeDuration = view.Session.CurrentRange.Duration;
		if (rangeDuration.TotalSeconds / step.TotalSeconds > 150.0)
		{
			step = TimeSpan.FromSeconds(rangeDuration.TotalSeconds / 150.0);
			SetZoomLevel(step);
			MessageBox.Show(this, new MessageOptions($"采样间隔{requestedStep}相对范围时长{rangeDuration}过小,自动调整调整近似值完成,调整结果为:{step}请注意,自动近似结果是一有损现象", "计算采样长度提示", MessageIcon.Warning, MessageButtons.OK, null), default(DialogButtonInfo), MessageFlags.None);
		}
		if (rangeDuration.TotalSeconds <= step.TotalSeconds)
		{
			step = TimeSpan.FromSeconds(rangeDuration.TotalSeconds / 2.0);
			SetZoomLevel(step);
			MessageBox.Show(this, new MessageOptions($"采样间隔{requestedStep}不小于范围时长{rangeDuration},自动调整调整近似值完成,调整结果为:{step}请注意,自动近似结果是一有损现象", "计算采样长度提示", MessageIcon.Warning, MessageButtons.OK, null), default(DialogButtonInfo), MessageFlags.None);
		}
		// History is recorded with the final step before the session step is changed.
		if (recordHistory && AppSettings2.AppSettings.NavigationHistoryIncludeStartDate)
		{
			view.Session.NavigationHistory.Record(new DateTimeRange(view.Session.CurrentRange.Start, view.Session.CurrentRange.End), step, view.ViewKind, ProcessPhase.SampleStep, !IsActiveView(view));
		}
		view.Session.Step = step;
		view.Reload(true, false);
	}

	private static void ApplyZoomChange(MainForm form, ValueChangedArgs<TimeSpan> change)
	{
		// Ignores zoom changes from tasks other than the active one.
		if (!form.IsActiveTaskFor(change.Source))
		{
			return;
		}
		// syncingZoom is raised only while the step selector is updated from another source.
		form.syncingZoom = true;
		form.SetZoomLevel(change.Value);
		form.syncingZoom = false;
	}

	private void ShowDateDialog(object sender, MouseEventArgs e)
	{
		using (DateTimeDialog dialog = new DateTimeDialog())
		{
			// The dialog starts at the current window start, and the chosen UTC time is passed to
			// NavigateTo.
			dialog.SetDateTime(ActiveView.Session.CurrentRange.Start);
			if (dialog.ShowDialog(this) == DialogResult.OK)
			{
				NavigateTo(ActiveView, dialog.SelectedUtcTime, true);
			}
		}
	}

	private void ShowComponentTooltipOnHover(object sender, EventArgs e)
	{
		if (!(sender is IComponent component))
		{
			return;
		}
		Image bodyImage = null;
		tooltipManager.SetSuperTooltip(component, new SuperTooltipInfo("定位当前日期/持续时间", "", "调整采样开始日期和采样时长,可自动在开始日期前后定位一个矩形窗口,用于数据计算.\r\n从第2步开始,数据计算区域为呈选中状态的窗口.\r\n\r\n第1步:在界⾯右上⻆调整采样开始时间和采样时长。DesC:\r\n Title、FullName、Description\r\n在界面第⼆步关键是前后偏移，请注意即使自动计算判断已相似时长、开始时间，如无采样时长、采样开始时间变更的状况下，也会自动计算显示在图形界面上。", bodyImage, null, eTooltipColor.System));
	}

	internal void ApplyRange(DateTimeRange range)
	{
		// Pushes start, end and duration out to the controls and pages. SetDisplayedDate and
		// SetSelectionDuration hold their suppress flags, so those writes do not re-enter
		// NavigateToDate or ShiftNavigationTime.
		SetDateInputSilently(range.Start);
		SetDisplayedDate(range.End);
		ApplyDateRangeToPages(range.Start, range);
		SetSelectionDuration(range.Duration);
	}

	private void ResetToToday(object sender, EventArgs e)
	{
		// Keeps the local time of day of the current start but moves it to today's date. The
		// result is converted back to UTC before navigating.
		DateTime localStart = MarketFormatting.ToLocalTime(ActiveView.Session.CurrentRange.Start);
		DateTime now = DateTime.Now;
		NavigateTo(ActiveView, MarketFormatting.ToUtcTime(new DateTime(now.Year, now.Month, now.Day, localStart.Hour, localStart.Minute, localStart.Second, localStart.Millisecond)), true);
	}
}
