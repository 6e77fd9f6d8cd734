using System;
using System.Windows.Forms;

internal partial class DateTimeDialog : TooltipHostForm
{
    /// <summary>
/// Default constructor.
/// </summary>
public DateTimeDialog()
    {
        fly();
        StartPosition = FormStartPosition.CenterParent;
        flm.MaskInput = DateTimeHelper.GetEditMask((AccessFlags2)7, false);
        fll.MaskInput = DateTimeHelper.GetEditMask((AccessFlags2)120, false);
        try
        {
            flq.Value = flq.FindByStandardName(MarketFormatting.LocalTimeZone.StandardName);
        }
        catch (Exception ex)
        {
        }
    }

    /// <summary>
/// Get the new date/time in UTC.
/// </summary>
    internal DateTime SelectedUtcTime
    {
        get
        {
            var H = new DateTime(flm.DateTime.Year, flm.DateTime.Month, flm.DateTime.Day, fll.DateTime.Hour, fll.DateTime.Minute, fll.DateTime.Second, DateTimeKind.Utc);
            var ts = TimeSpan.Zero;
            try
            {
                ts = ((Infragistics.Win.TimeZoneInfo)flq.Value).UtcOffset;
            }
            catch (Exception ex)
            {
            }
            return H - ts;
        }
    }

    /// <summary>
/// Set the dialog result and close.
/// </summary>
    private void fls(object c, EventArgs e)
    {
        DialogResult = DialogResult.OK;
        Close();
    }

    /// <summary>
/// Set the dialog result and close.
/// </summary>
    private void flt(object c, EventArgs e)
    {
        DialogResult = DialogResult.Cancel;
        Close();
    }
}
