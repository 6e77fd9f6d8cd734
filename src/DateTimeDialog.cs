/*
 * Lets the user enter a date, a time and a time zone, and turns that entry into a UTC value. The
 * constructor builds the controls, sets the edit masks and preselects the zone matching
 * MarketFormatting.LocalTimeZone, leaving the zone editor unset if the lookup throws.
 * SelectedUtcTime joins the date editor's day with the time editor's clock and subtracts the
 * chosen zone's offset.
 */
using System;
using System.Windows.Forms;

internal partial class DateTimeDialog : TooltipHostForm
{
    /// <summary>
/// Default constructor.
/// </summary>
public DateTimeDialog()
    {
        InitializeComponent();
        StartPosition = FormStartPosition.CenterParent;
        dateEditor.MaskInput = DateTimeHelper.GetEditMask((AccessFlags2)7, false);
        timeEditor.MaskInput = DateTimeHelper.GetEditMask((AccessFlags2)120, false);
        try
        {
            timeZoneEditor.Value = timeZoneEditor.FindByStandardName(MarketFormatting.LocalTimeZone.StandardName);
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
            // Only year through second are copied, so milliseconds are dropped; the value is
            // marked Utc before the offset is removed.
            var H = new DateTime(dateEditor.DateTime.Year, dateEditor.DateTime.Month, dateEditor.DateTime.Day, timeEditor.DateTime.Hour, timeEditor.DateTime.Minute, timeEditor.DateTime.Second, DateTimeKind.Utc);
            var ts = TimeSpan.Zero;
            try
            {
                ts = ((Infragistics.Win.TimeZoneInfo)timeZoneEditor.Value).UtcOffset;
            }
            catch (Exception ex)
            {
            }
            // If no zone was chosen or the cast threw, the offset is still zero and the entry is
            // returned unchanged; for example, 10:00 at +02:00 returns 08:00.
            return H - ts;
        }
    }

    /// <summary>
/// Set the dialog result and close.
/// </summary>
    private void OnOkClick(object c, EventArgs e)
    {
        DialogResult = DialogResult.OK;
        Close();
    }

    /// <summary>
/// Set the dialog result and close.
/// </summary>
    private void OnCancelClick(object c, EventArgs e)
    {
        DialogResult = DialogResult.Cancel;
        Close();
    }
}
