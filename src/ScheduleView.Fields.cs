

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
	/// <summary>
	/// Indexed by each appointment's DataKey in ColorAppointments, so the order of this list must
	/// match the keys given to appointments.
	/// </summary>
	private readonly System.Collections.Generic.List<MeasurementCell> cells = new System.Collections.Generic.List<MeasurementCell>();
	private TrackedValue<object> selectionGate;
	private TrackedValue<ChartHost2<int>> hoverGate;
	private TrackedValue<Infragistics.Win.UltraWinSchedule.Appointment> hoverSelection;
	private bool isLoading2;
	private Infragistics.Win.UltraWinSchedule.Appointment contextAppointment;

	internal ScheduleView(SeriesCollection session, System.Drawing.Size? size = null)
		: base(session, Grade2.Standard, size)
	{
		// Raised while the designer setup and FlushPending run, and lowered only after both
		// finish.
		isLoading2 = true;
		InitializeComponent();
		// The month, day and week views share a single mouse-move handler.
		monthView.MouseMove += OnScheduleMouseMove;
		dayView.MouseMove += OnScheduleMouseMove;
		weekView.MouseMove += OnScheduleMouseMove;
		FlushPending();
		isLoading2 = false;
	}

	/// <summary>Colours the appointments of values by their band while the grid-lines option is on (as the timeline colours its items).</summary>
	private void ColorAppointments()
	{
		bool colorItems = Session.Config.ShowGridLines;
		foreach (Infragistics.Win.UltraWinSchedule.Appointment appointment in calendarInfo.Appointments)
		{
			int index = ValueConversions.ToIntFromNumeric(appointment.DataKey, 0);
			// Keys outside the list give no cell; with three cells, a key of 5 yields null and
			// that appointment gets no colour.
			MeasurementCell cell = index >= 0 && index < cells.Count ? cells[index] : null;
			// Color.Empty clears any earlier colour, so turning the option off or a non-value cell
			// removes stale band colours.
			appointment.Appearance.BackColor = colorItems && cell != null && cell.Kind == Stage2.Value ? ColorValue.ToSystemColor(cell.Record.Bucket) : System.Drawing.Color.Empty;
		}
		// Only the view currently shown is repainted; it may still be unset, hence the null check.
		activeView?.Invalidate();
	}
}
