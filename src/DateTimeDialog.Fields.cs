using System.ComponentModel;
using Label = System.Windows.Forms.Label;

internal partial class DateTimeDialog
{
    private IContainer fli;
    private DevComponents.DotNetBar.ButtonX flj;
    private DevComponents.DotNetBar.ButtonX flk;
    private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor fll;
    private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor flm;
    private Label fln;
    private Label flo;
    private Label flp;
    private Infragistics.Win.UltraWinEditors.UltraTimeZoneEditor flq;

    /// <summary>The date's buttons: "~" today, "+" the next day, the last one the day before.</summary>
    private void flx(object sender, Infragistics.Win.UltraWinEditors.EditorButtonEventArgs e)
    {
        int index = flm.ButtonsRight.IndexOf(e.Button);
        flm.DateTime = index == 0 ? System.DateTime.Today + flm.DateTime.TimeOfDay : flm.DateTime.AddDays(index == 1 ? 1 : -1);
    }

    /// <summary>The time's buttons: "~" now, "+" an hour later, the last one an hour earlier.</summary>
    private void flw(object sender, Infragistics.Win.UltraWinEditors.EditorButtonEventArgs e)
    {
        int index = fll.ButtonsRight.IndexOf(e.Button);
        fll.DateTime = index == 0 ? fll.DateTime.Date + System.DateTime.Now.TimeOfDay : fll.DateTime.AddHours(index == 1 ? 1 : -1);
    }
}
