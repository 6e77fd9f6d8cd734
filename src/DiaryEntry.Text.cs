using System;

public sealed partial class DiaryEntry
{
    /// <summary>
    /// The entry's date in the short date format of the current culture.
    /// </summary>
    public string DateText => this.Date.ToLocalTime().ToShortDateString();

    /// <summary>
    /// The entry's time of day in the short time format of the current culture.
    /// </summary>
    public string TimeText => this.Date.ToLocalTime().ToShortTimeString();
}
