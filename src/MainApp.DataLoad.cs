using System;
using Microsoft.Extensions.Logging;

public sealed partial class MainApp
{
    /// <summary>
    /// Opens the data store (importing an older backup when there is one) and loads what the main window shows:
    /// groups, cycles, recurrence rules, schedules, diary entries and the tutor tips. A loader that fails is logged
    /// and the others still run.
    /// </summary>
    private void Initializeservice()
    {
        ValueRef step = CliApplication.BeginStep(Strings.Lookup(""), Strings.Lookup(""), null, null, true, null, null);
        try
        {
            LegacyDataImporter.OpenDatabase();
            Load(PageGroup.LoadAll, nameof(PageGroup));
            Load(Cycle2.LoadAll, nameof(Cycle2));
            Load(RecurrenceRule.LoadFromDatabase, nameof(RecurrenceRule));
            Load(ScheduleEntry.LoadAll, nameof(ScheduleEntry));
            Load(() => DiaryEntry.LoadFromDatabase(true), nameof(DiaryEntry));
            Load(TutorTipGroup.Load, nameof(TutorTipGroup));
        }
        finally
        {
            step.End();
        }
    }

    private void Load(Action loader, string name)
    {
        try
        {
            loader();
        }
        catch (Exception exception)
        {
            WriteLog(name, default, exception, LogLevel.Error, nameof(MainApp), nameof(Initializeservice), 0);
        }
    }
}
