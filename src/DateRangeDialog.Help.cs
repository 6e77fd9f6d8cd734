using System.Drawing;

internal partial class DateRangeDialog
{
    /// <summary>The area the dialog's tip is shown beside: the dialog's client area.</summary>
    private Size TipSize => ClientSize;

    /// <summary>The help button: opens the help for this dialog.</summary>
    private void ShowHelp()
    {
        DateTimeHelper.OpenHelpForForm(this);
    }
}
