using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

/// <summary>
/// The user's preferences kept with the settings: what the main window restores (view, profiles, cycles, range,
/// ribbon and panel state), numbers and formats, features switched on, backup and the remembered entries.
/// </summary>
public abstract partial class SettingsProviderBase
{
    /// <summary>Seconds of the first, second and third reminder offsets.</summary>
    public int aidm { get; set; } = 300;

    public int aidn { get; set; } = 900;

    public int aido { get; set; } = 3600;

    /// <summary>Seconds between automatic synchronisations.</summary>
    public int aidq { get; set; } = 60;

    /// <summary>Length of the navigation history.</summary>
    public int aidj { get; set; } = 50;

    /// <summary>The icon picker shows its preview.</summary>
    public bool aidv { get; set; } = true;

    /// <summary>Entries can be flagged (and locked).</summary>
    public bool aidy { get; set; }

    /// <summary>Lists show hidden entries too.</summary>
    public bool aidz { get; set; }

    /// <summary>The icon set in use.</summary>
    public int aiea { get; set; }

    public int ActiveIconSetIndex { get => aiea; set => aiea = value; }

    /// <summary>The gender used when an entry has none.</summary>
    public Switch aiec { get; set; }

    /// <summary>The letter values numerology uses.</summary>
    public Choice3 aied { get; set; }

    /// <summary>0: expression from the vowels, else from the consonants.</summary>
    public int aiee { get; set; }

    /// <summary>The user's own entry (the one the third person style leaves out).</summary>
    public int aiej { get; set; }

    public int OwnEntryId { get => aiej; set => aiej = value; }

    public int CurrentEntryId { get; set; }

    public int LastEntryId { get; set; }

    public RunPhase aiey { get; set; }

    public RunPhase AUSpellCheckPosition { get => aiey; set => aiey = value; }

    public KeyGlyph aiez { get; set; }

    public KeyGlyph AULockSettingsPanelPosition { get => aiez; set => aiez = value; }

    public Channel2 aifa { get; set; }

    public Channel2 AUTrayPosition { get => aifa; set => aifa = value; }

    /// <summary>Named string lists (history, recent items).</summary>
    [JsonIgnore]
    public OrdinalFactoryDictionary<List<string>> NamedLists => StringLists;

    public TrendViewSettings AUCurvePlot { get; set; }

    public DisplayOptions AUCurvePlotMode { get; set; }

    public int[] AUProfiles { get; set; } = Array.Empty<int>();

    public int[] AUCycles { get; set; } = Array.Empty<int>();

    public int[] AUCyclesScope { get; set; } = Array.Empty<int>();

    public ItemKind AURecentAppMode { get; set; } = ItemKind.DASHBOARD;

    public DateTime AURelativeStart { get; set; }

    public TimeSpan AURelativeDuration { get; set; }

    public TimeSpan AURelativeInterval { get; set; }

    public bool AURibbonPanelExpanded { get; set; } = true;

    public bool AURibbonGroupContextExpanded { get; set; } = true;

    public bool AURibbonGroupStatusExpanded { get; set; } = true;

    public bool AUEnableSpellCheck { get; set; } = true;

    public Track AUWindowBehavior { get; set; }

    public Track StartPanel { get; set; }

    public TimeSpan AutoNavigationDelay { get; set; } = TimeSpan.FromSeconds(2);

    public bool AppointmentsEnabled { get; set; } = true;

    public int DecimalPlaces { get; set; } = 2;

    public int Decimals { get; set; } = 1;

    public int PercentageDecimals { get; set; } = 0;

    public int DefaultStepSeconds { get; set; } = 86400;

    public int DefaultViewportSeconds { get; set; } = 30 * 86400;

    public int ExportCulture { get; set; }

    public bool ExtendedViewEnabled { get; set; }

    public bool IncludeHidden { get => aidz; set => aidz = value; }

    public bool LegacyDataImported { get; set; }

    public bool SaveIconPreview { get; set; } = true;

    public bool SeqTrans { get; set; } = true;

    public bool ShowNumerology { get; set; } = true;

    public bool ShowZodiac { get; set; } = true;

    public bool UIShowDisabledPresets { get; set; } = true;

    public string ValueFormat { get; set; } = "N2";

    public int TooltipTheme { get; set; }

    public int backupFormat { get; set; }

    public bool backupTimeOut { get; set; }

    public TimeSpan backupTimeSpan { get; set; } = TimeSpan.FromMinutes(30);

    public bool externalViewOpen { get; set; }

    public bool opSaveCyclesScope { get; set; } = true;

    /// <summary>The program runs as a registered edition.</summary>
    [JsonIgnore]
    public bool IsRegistered => ActiveEdition.Current.IsRegistered;

    /// <summary>Saves all parts of the settings; false when one could not be saved.</summary>
    public bool Save(object sender = null) => HasChanges();

    public void SaveChanges() => Save();
}
