

partial class ScheduleView
{
	private System.ComponentModel.Container components;
	private Infragistics.Win.UltraWinSchedule.UltraMonthViewSingle monthView;
	private Infragistics.Win.UltraWinSchedule.UltraCalendarInfo calendarInfo;
	private Infragistics.Win.UltraWinSchedule.UltraCalendarLook calendarLook;
	private Infragistics.Win.UltraWinSchedule.UltraDayView dayView;
	private Infragistics.Win.UltraWinSchedule.UltraWeekView weekView;
}
