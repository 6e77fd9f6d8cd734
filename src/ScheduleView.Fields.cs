

partial class ScheduleView
{
	private System.ComponentModel.Container components;
	private Infragistics.Win.UltraWinSchedule.UltraMonthViewSingle monthView;
	private Infragistics.Win.UltraWinSchedule.UltraCalendarInfo calendarInfo;
	private Infragistics.Win.UltraWinSchedule.UltraCalendarLook calendarLook;
	private Infragistics.Win.UltraWinSchedule.UltraDayView dayView;
	private Infragistics.Win.UltraWinSchedule.UltraWeekView weekView;
	private Infragistics.Win.UltraWinSchedule.UltraSchedulePrintDocument printDocument;
	private Infragistics.Win.UltraWinSchedule.UltraScheduleControlBase activeView;
	private static System.Windows.Forms.SaveFileDialog saveFileDialog;
	private readonly System.Collections.Generic.List<MeasurementCell> cells = new System.Collections.Generic.List<MeasurementCell>();
	private TrackedValue<object> selectionGate;
	private TrackedValue<ChartHost2<int>> hoverGate;
	private TrackedValue<Infragistics.Win.UltraWinSchedule.Appointment> hoverSelection;
	private bool isLoading2;

	internal ScheduleView(SeriesCollection session, System.Drawing.Size? size = null)
		: base(session, Grade2.Standard, size)
	{
		isLoading2 = true;
		InitializeComponent();
		monthView.MouseMove += OnScheduleMouseMove;
		dayView.MouseMove += OnScheduleMouseMove;
		weekView.MouseMove += OnScheduleMouseMove;
		FlushPending();
		isLoading2 = false;
	}
}
