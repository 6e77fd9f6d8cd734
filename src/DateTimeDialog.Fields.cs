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
}
