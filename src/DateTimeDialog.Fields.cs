/*
 * Holds the dialog's date, time and time-zone editors and handles the buttons on the right of the
 * date and time editors. A button's position in ButtonsRight picks the change: 0 resets, 1 steps
 * forward, and any other index steps back. The date handler keeps the time of day, and the time
 * handler keeps the date.
 */
using System.ComponentModel;
using Label = System.Windows.Forms.Label;

internal partial class DateTimeDialog
{
    private IContainer components;
    private DevComponents.DotNetBar.ButtonX cancelButton;
    private DevComponents.DotNetBar.ButtonX okButton;
    private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor timeEditor;
    private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor dateEditor;
    private Label dateLabel;
    private Label timeZoneLabel;
    private Label timeLabel;
    private Infragistics.Win.UltraWinEditors.UltraTimeZoneEditor timeZoneEditor;

    /// <summary>The date's buttons: "~" today, "+" the next day, the last one the day before.</summary>
    private void OnDateButtonClick(object sender, Infragistics.Win.UltraWinEditors.EditorButtonEventArgs e)
    {
        int index = dateEditor.ButtonsRight.IndexOf(e.Button);
        // Index 2 turns 5 March 14:00 into 4 March 14:00, and index 0 turns it into today at
        // 14:00.
        dateEditor.DateTime = index == 0 ? System.DateTime.Today + dateEditor.DateTime.TimeOfDay : dateEditor.DateTime.AddDays(index == 1 ? 1 : -1);
    }

    /// <summary>The time's buttons: "~" now, "+" an hour later, the last one an hour earlier.</summary>
    private void OnTimeButtonClick(object sender, Infragistics.Win.UltraWinEditors.EditorButtonEventArgs e)
    {
        int index = timeEditor.ButtonsRight.IndexOf(e.Button);
        // AddHours can cross midnight: with index 1, 23:30 on 5 March becomes 00:30 on 6 March.
        timeEditor.DateTime = index == 0 ? timeEditor.DateTime.Date + System.DateTime.Now.TimeOfDay : timeEditor.DateTime.AddHours(index == 1 ? 1 : -1);
    }
}
