/*
 * Defines the settings model: abstract bases supply the shared JSON options, type resolver and
 * result mode, `DateTimeFormatSettings` and `CultureSettings` take their defaults from the current
 * locale configuration, and `CollectionSettingsBase` adds lazily created keyed value dictionaries
 * plus save and delete helpers. `PersistentSettings.LoadSettings` drives startup: it works out
 * which storage locations may be read, optionally resets some, then loads primary, user, roaming
 * and machine settings in that order. Each layer falls back to a new instance when it is excluded
 * or fails to load. It then records a reset delegate and the static `Current`, which `SetFlags`
 * and `SaveCurrent` depend on.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

public abstract class SettingsBase2 : ComponentBase
{
    protected SettingsBase2()
    {
    }
}

public abstract class StringValueBase : SettingsBase2, IAsyncSource
{
    /// <summary>
    /// A failed `TryGetText` yields null, so callers cannot tell failure apart from a successful
    /// read of a null text.
    /// </summary>
    public virtual string GetStringValue()
    {
        if (!TryGetText(out string value))
            return null;
        return value;
    }

    /// <summary>
    /// The boolean from `TrySetText` is discarded, so a rejected value is ignored silently.
    /// </summary>
    public virtual void SetStringValue(string value)
    {
        TrySetText(value);
    }

    public abstract bool TryGetText(out string text);

    public abstract bool TrySetText(string text);

    protected StringValueBase()
    {
    }
}

public abstract class ComponentBase : ObjectBase, IAsyncSource
{
    protected ComponentBase()
    {
    }
}

public class DateTimeFormatSettings : SerializerSettingsBase
{
    private DayOfWeek firstDayOfWeek;
    private string cultureName;
    private string formatTimeLong;
    private string formatTimeShort;
    private string formatDateLong;
    private string formatDateShort;
    private string formatDateTimeLong;
    private string formatDateTimeShort;

    /// <summary>
    /// The pattern assignments read `CliApplication.Current.Config.CurrentSettings` without null
    /// checks and sit outside the try, so they throw if that chain is null. Only the first-day
    /// lookup below is guarded.
    /// </summary>
    public DateTimeFormatSettings()
    {
        // Monday stays in effect when the guarded lookup below throws.
        firstDayOfWeek = DayOfWeek.Monday;
        formatTimeLong = CliApplication.Current.Config.CurrentSettings.DateTimeFormat.LongTimePattern;
        formatTimeShort = CliApplication.Current.Config.CurrentSettings.DateTimeFormat.ShortTimePattern;
        formatDateLong = CliApplication.Current.Config.CurrentSettings.DateTimeFormat.LongDatePattern;
        formatDateShort = CliApplication.Current.Config.CurrentSettings.DateTimeFormat.ShortDatePattern;
        formatDateTimeLong = CliApplication.Current.Config.CurrentSettings.DateTimeFormat.FullDateTimePattern;
        // The short date-time pattern is the short date pattern followed by a looked-up suffix,
        // not a pattern read from the locale.
        formatDateTimeShort = CliApplication.Current.Config.CurrentSettings.DateTimeFormat.ShortDatePattern + Strings.Lookup("");
        try
        {
            Locale? locale = CliApplication.Current?.Config?.CurrentSettings;
            // Falls back to the UI culture when no configured locale exists. Any exception is
            // swallowed and leaves the earlier default.
            FirstDayOfWeek = (locale ?? Locale.FromCultureInfo(CultureInfo.CurrentUICulture)).DateTimeFormat.FirstDayOfWeek;
        }
        catch
        {
        }
    }

    [JsonPropertyName("")]
    public DayOfWeek FirstDayOfWeek
    {
        get { return firstDayOfWeek; }
        // Unlike the string properties, this setter passes the new value by reference through
        // `SetPropertyRef`.
        set { this.SetPropertyRef(ref firstDayOfWeek, ref value, null, NotifyFlags.None, Strings.Lookup(""), 0u); }
    }

    [MarkerAttribute]
    [JsonPropertyName("")]
    public string CultureName
    {
        get { return cultureName; }
        set { this.SetProperty(ref cultureName, value, null, NotifyFlags.None, Strings.Lookup(""), 0); }
    }

    public string FormatTimeLong
    {
        get { return formatTimeLong; }
        set { this.SetProperty(ref formatTimeLong, value, null, NotifyFlags.None, Strings.Lookup(""), 0); }
    }

    public string FormatTimeShort
    {
        get { return formatTimeShort; }
        set { this.SetProperty(ref formatTimeShort, value, null, NotifyFlags.None, Strings.Lookup(""), 0); }
    }

    public string FormatDateLong
    {
        get { return formatDateLong; }
        set { this.SetProperty(ref formatDateLong, value, null, NotifyFlags.None, Strings.Lookup(""), 0); }
    }

    public string FormatDateShort
    {
        get { return formatDateShort; }
        set { this.SetProperty(ref formatDateShort, value, null, NotifyFlags.None, Strings.Lookup(""), 0); }
    }

    public string FormatDateTimeLong
    {
        get { return formatDateTimeLong; }
        set { this.SetProperty(ref formatDateTimeLong, value, null, NotifyFlags.None, Strings.Lookup(""), 0); }
    }

    public string FormatDateTimeShort
    {
        get { return formatDateTimeShort; }
        set { this.SetProperty(ref formatDateTimeShort, value, null, NotifyFlags.None, Strings.Lookup(""), 0); }
    }
}

public class CultureSettings : SerializerSettingsBase
{
    /// <summary>
    /// These initializers run on every construction and read the live configuration at that moment.
    /// </summary>
    [JsonPropertyName("")]
    public Country Calendar { get; set; } = CliApplication.Current.Config.CurrentSettings.Region;

    [JsonPropertyName("")]
    public ByteKind NumberFormat { get; set; } = CliApplication.Current.Config.CurrentSettings.LanguageCode;
}

public abstract class JsonSettingsBase : JsonModel, ISettingsModel, IChangeFlag, IToggleable, IJsonOnDeserialized, IJsonOnDeserializing
{
    /// <summary>
    /// Static, so every settings instance uses the options held by `AppConfig.Instance.Second`.
    /// </summary>
    public static JsonSerializerOptions SerializerOptions
    {
        get { return AppConfig.Instance.Second.SerializerOptions; }
    }

    protected override IJsonTypeInfoResolver JsonTypeResolver
    {
        get { return SettingsSerializerContext.Resolver; }
    }

    protected override JsonSerializerOptions JsonOptions
    {
        get { return SerializerOptions; }
    }

    /// <summary>
    /// Strict mode is used only when `UseStrictResults` is set; otherwise the default mode applies.
    /// </summary>
    protected override JsonModel.ResultMode ResultKind
    {
        get
        {
            if (!AppConfig.Instance.Second.UseStrictResults)
                return JsonModel.ResultMode.Default;
            return JsonModel.ResultMode.Strict;
        }
    }

    protected JsonSettingsBase()
    {
    }
}

public abstract class SerializerSettingsBase : JsonSettingsBase
{
    /// <summary>
    /// Sealed so derived settings cannot swap out where unknown JSON members are collected.
    /// </summary>
    protected sealed override Dictionary<string, Wrapper<string>> ExtensionData { get; set; }

    /// <summary>
    /// Always lenient, ignoring the configuration-driven choice made in `JsonSettingsBase`.
    /// </summary>
    protected override JsonModel.ResultMode ResultKind
    {
        get { return JsonModel.ResultMode.Lenient; }
    }

    protected SerializerSettingsBase()
    {
    }
}

public abstract class CollectionSettingsBase : JsonSettingsBase, ISavable
{
    private OrdinalFactoryDictionary<List<string>> stringLists;

    [JsonPropertyName("")]
    public OrdinalFactoryDictionary<List<string>> StringLists
    {
        // The getter never returns null: assigning null just causes a new empty dictionary to be
        // created on the next read.
        get { return stringLists ?? (stringLists = new OrdinalFactoryDictionary<List<string>>()); }
        set { stringLists = value; }
    }

    /// <summary>
    /// The public wrappers are excluded from JSON, and serialization goes through the
    /// protected-internal properties. Reading a wrapper even once stores an empty dictionary in its
    /// backing property.
    /// </summary>
    [JsonIgnore]
    public OrdinalDictionary<string> Strings
    {
        get { return StringValues ?? (StringValues = new OrdinalDictionary<string>()); }
        set { StringValues = value; }
    }

    [JsonPropertyName("")]
    [JsonInclude]
    protected internal OrdinalDictionary<string> StringValues { get; set; }

    [JsonIgnore]
    public OrdinalDictionary<bool> Flags
    {
        get { return FlagValues ?? (FlagValues = new OrdinalDictionary<bool>()); }
        set { FlagValues = value; }
    }

    [JsonPropertyName("")]
    [JsonInclude]
    protected internal OrdinalDictionary<bool> FlagValues { get; set; }

    [JsonIgnore]
    public OrdinalDictionary<int> Integers
    {
        get { return IntegerValues ?? (IntegerValues = new OrdinalDictionary<int>()); }
        set { IntegerValues = value; }
    }

    [JsonPropertyName("")]
    [JsonInclude]
    protected internal OrdinalDictionary<int> IntegerValues { get; set; }

    [JsonIgnore]
    public OrdinalDictionary<double> Doubles
    {
        get { return DoubleValues ?? (DoubleValues = new OrdinalDictionary<double>()); }
        set { DoubleValues = value; }
    }

    [JsonPropertyName("")]
    [JsonInclude]
    protected internal OrdinalDictionary<double> DoubleValues { get; set; }

    /// <summary>
    /// Returns false for a null file or for any exception thrown by `SettingsStore.Save`.
    /// Serialization uses `SerializerTypeInfo` rather than the options object.
    /// </summary>
    protected bool SaveTo(FileEntry file)
    {
        if (file == null)
            return false;
        try
        {
            SettingsStore.Save(this, file, Either<JsonSerializerOptions, JsonTypeInfo>.FromRight(SerializerTypeInfo), true, true);
        }
        catch
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// `file` is dereferenced unconditionally, so it must not be null. When a directory is given,
    /// every subdirectory is deleted recursively, along with every file except the one matching
    /// `KeepFileName`. Only the result of deleting `file` is returned; failures inside the
    /// directory are not reported.
    /// </summary>
    protected static bool ResetDirtyFlags(FileEntry file, PhysicalDirectory directory)
    {
        bool deleted = file.Delete(FeatureFlags2.DeleteFile);
        if (directory != null)
        {
            IEnumerable<PhysicalDirectory> subdirectories = directory.Subdirectories;
            string keepName = CliApplication.Current.Config.Third.KeepFileName;
            // The filter is lazy and runs only when `ForEach` enumerates it, after the
            // subdirectory deletions.
            IEnumerable<FileEntry> files = directory.Files.Where(entry => !FileName.EqualPaths(entry.Name, keepName));
            EnumerableExtensions2.ForEach(subdirectories, subdirectory => subdirectory.Delete(FeatureFlags2.DeleteFile | FeatureFlags2.Recursive));
            EnumerableExtensions2.ForEach(files, entry => entry.Delete(FeatureFlags2.DeleteFile));
        }
        return deleted;
    }

    protected CollectionSettingsBase()
    {
    }
}

public partial class PersistentSettings : CollectionSettingsBase, IRecordModel, IJsonTypeHolder, IJsonOnSerializing, IJsonOnSerialized
{
    /// <summary>
    /// Assigned only at the end of `LoadSettings`, so it stays null until a load completes.
    /// </summary>
    private static PersistentSettings current;
    /// <summary>
    /// Caches the computed `LoadFlags` so the configuration is read at most once.
    /// </summary>
    private static StorageLocation? loadFlags;
    /// <summary>
    /// Holds flags read by `TryGetFlags` or queued by `SetFlags` before loading has finished.
    /// </summary>
    private static StorageLocation? pendingFlags;
    /// <summary>
    /// Set by `LoadSettings` to its generic reset routine so `SetFlags` can later reset using the
    /// same four types.
    /// </summary>
    private static Action<StorageLocation> resetAction;

    private ServiceKind userSettings;
    private ConfigBase roamingSettings;
    private ConfigurationValidator machineSettings;
    private Version settingsVersion;

    /// <summary>
    /// Recomputed on each access: the folder for `PrimaryLocation`, or the current directory if
    /// that folder is null, joined with the settings file name plus a looked-up suffix.
    /// </summary>
    public static FileEntry DefaultSettingsFile
    {
        get
        {
            return FileEntry.FromPathValue(FsPath.JoinStringPart(
                (Mappings.GetFolder(CliApplication.Current.Config.Second.PrimaryLocation, null) ?? CliApplication.Current.CurrentDirectory).EntryValue,
                CliApplication.Current.Config.Second.SettingsFileName + global::Strings.Lookup("")));
        }
    }

    public PersistentSettings()
    {
        settingsVersion = CliApplication.Current.Version;
    }

    /// <summary>
    /// Calls the virtual hooks from the constructor, so derived overrides run before any derived
    /// constructor body has executed.
    /// </summary>
    protected PersistentSettings(ServiceKind user, ConfigBase roaming, ConfigurationValidator machine)
    {
        settingsVersion = CliApplication.Current.Version;
        userSettings = user;
        roamingSettings = roaming;
        machineSettings = machine;
        OnUserLoaded(false);
        OnRoamingLoaded(false);
        OnMachineLoaded(false);
    }

    protected virtual void OnPrimaryLoaded(bool loaded)
    {
    }

    public virtual ServiceKind UserSettings
    {
        get { return userSettings; }
    }

    protected virtual void OnUserLoaded(bool loaded)
    {
    }

    public virtual ConfigBase RoamingSettings
    {
        get { return roamingSettings; }
    }

    protected virtual void OnRoamingLoaded(bool loaded)
    {
    }

    public virtual ConfigurationValidator MachineSettings
    {
        get { return machineSettings; }
    }

    protected virtual void OnMachineLoaded(bool loaded)
    {
    }

    [JsonPropertyName("")]
    public Version SettingsVersion
    {
        get { return settingsVersion; }
        set { settingsVersion = value; }
    }

    /// <summary>
    /// Updates `SettingsVersion` to the running application version before the base stamping runs.
    /// </summary>
    protected override void StampVersion()
    {
        SettingsVersion = CliApplication.Current.Version;
        base.StampVersion();
    }

    public static PersistentSettings Current
    {
        get { return current; }
        private set { current = value; }
    }

    public static StorageLocation LoadFlags
    {
        get
        {
            if (!loadFlags.HasValue)
            {
                // Adds `Machine` when the application is machine-scoped, combined with any flags
                // parsed from the configuration value. A missing value contributes `None`.
                StorageLocation flags = (CliApplication.Current.IsMachineScoped ? StorageLocation.Machine : StorageLocation.None)
                    | (ConfigResolver.TryGetValue(PlatformInfo.AppKey, global::Strings.Lookup(""), out string value, new string[] { global::Strings.Lookup(""), global::Strings.Lookup(""), "" })
                        ? FlagHelper.Parse(value, StorageLocation.None, true, NumberStyles.None, null)
                        : StorageLocation.None);
                loadFlags = flags;
                return flags;
            }
            return loadFlags.GetValueOrDefault();
        }
    }

    /// <summary>
    /// Locations named in either the pending flags or `LoadFlags` are removed from `allowed`. For
    /// example, with User pending and Machine in `LoadFlags`, both layers get fresh instances and
    /// only the other locations are read. With `applyFlags` false, every location is attempted.
    /// </summary>
    public static TPrimary LoadSettings<TPrimary, TUser, TRoaming, TMachine>(bool applyFlags = true, Action<TPrimary, bool> onPrimaryLoaded = null, Action<TUser, bool> onUserLoaded = null, Action<TRoaming, bool> onRoamingLoaded = null, Action<TMachine, bool> onMachineLoaded = null)
        where TPrimary : PersistentSettings, IRecordModel, new()
        where TUser : ServiceKind, IRecordModel, new()
        where TRoaming : ConfigBase, IRecordModel, new()
        where TMachine : ConfigurationValidator, IRecordModel, new()
    {
        ValueRef status = CliApplication.ShowStatus(global::Strings.Lookup(""), global::Strings.Lookup(""), null, null, true, null, null);
        try
        {
            StorageLocation allowed = StorageLocation.All;
            if (applyFlags)
            {
                TryGetFlags(out StorageLocation flags);
                allowed = ~(flags | LoadFlags);
                // Any resettable locations are reset before loading starts. They are also excluded
                // from `allowed`, so they are not read in this pass.
                if (FlagHelper.HasAnyFlag(flags, StorageLocation.ResettableSettings))
                    ResetSettings<TPrimary, TUser, TRoaming, TMachine>(flags);
            }

            bool primaryLoaded = false;
            TPrimary primary;
            // Short-circuiting means `TryLoad` is skipped for a disallowed location, which leaves
            // `primaryLoaded` false.
            if (!FlagHelper.HasFlag(allowed, CliApplication.Current.Config.Second.PrimaryLocation)
                || !(primaryLoaded = SettingsStore.TryLoad(DefaultSettingsFile, out TPrimary loadedPrimary, Either<JsonSerializerOptions, JsonTypeInfo<TPrimary>>.FromLeft(SerializerOptions))))
                primary = new TPrimary();
            else
                primary = loadedPrimary;
            // The primary callback runs before any sub-settings are attached, so it must not rely
            // on `UserSettings`, `RoamingSettings` or `MachineSettings`.
            onPrimaryLoaded?.Invoke(primary, primaryLoaded);

            // A base-typed reference is needed to assign the private layer fields.
            PersistentSettings settings = primary;

            bool userLoaded = false;
            TUser user;
            if (!FlagHelper.HasFlag(allowed, StorageLocation.User)
                || !(userLoaded = SettingsStore.TryLoad(ServiceKind.SettingsFile, out TUser loadedUser, Either<JsonSerializerOptions, JsonTypeInfo<TUser>>.FromLeft(SerializerOptions))))
                user = new TUser();
            else
                user = loadedUser;
            // The layer is attached before its callback and hook run, so both see it through the
            // matching property.
            settings.userSettings = user;
            onUserLoaded?.Invoke(user, userLoaded);
            settings.OnUserLoaded(userLoaded);

            bool roamingLoaded = false;
            TRoaming roaming;
            if (!FlagHelper.HasFlag(allowed, StorageLocation.Roaming)
                || !(roamingLoaded = SettingsStore.TryLoad(ConfigBase.SettingsFile, out TRoaming loadedRoaming, Either<JsonSerializerOptions, JsonTypeInfo<TRoaming>>.FromLeft(SerializerOptions))))
                roaming = new TRoaming();
            else
                roaming = loadedRoaming;
            settings.roamingSettings = roaming;
            onRoamingLoaded?.Invoke(roaming, roamingLoaded);
            settings.OnRoamingLoaded(roamingLoaded);

            bool machineLoaded = false;
            TMachine machine;
            if (!FlagHelper.HasFlag(allowed, StorageLocation.Machine)
                || !(machineLoaded = SettingsStore.TryLoad(ConfigurationValidator.SettingsFile, out TMachine loadedMachine, Either<JsonSerializerOptions, JsonTypeInfo<TMachine>>.FromLeft(SerializerOptions))))
                machine = new TMachine();
            else
                machine = loadedMachine;
            settings.machineSettings = machine;
            onMachineLoaded?.Invoke(machine, machineLoaded);
            settings.OnMachineLoaded(machineLoaded);

            // `OnPrimaryLoaded` runs last, after all three layers are attached. This differs from
            // the `onPrimaryLoaded` callback, which runs first.
            settings.OnPrimaryLoaded(primaryLoaded);
            // Method-group conversion fixes the four type arguments, so later resets rebuild the
            // same types.
            resetAction = ResetSettings<TPrimary, TUser, TRoaming, TMachine>;
            Current = primary;
            return primary;
        }
        finally
        {
            // The status indicator is completed even when loading throws.
            status.Complete();
        }
    }

    public bool HasChanges()
    {
        // The non-short-circuit `&` makes all four saves run even if one fails. The result is true
        // only when every save succeeds.
        return SaveSettings() & UserSettings.SaveSettings() & RoamingSettings.SaveSettings() & MachineSettings.SaveSettings();
    }

    public override bool SaveSettings()
    {
        return SaveTo(DefaultSettingsFile);
    }

    /// <summary>
    /// The configuration is read only on the first call and the result is cached in `pendingFlags`.
    /// It returns true only when the flags are non-zero, and a missing value caches `None`.
    /// </summary>
    public static bool TryGetFlags(out StorageLocation flags)
    {
        if (pendingFlags.HasValue)
        {
            flags = pendingFlags.Value;
            return flags != 0;
        }
        if (!ConfigResolver.TryGetValue(PlatformInfo.AppKey, global::Strings.Lookup(""), out string value, new string[] { global::Strings.Lookup(""), global::Strings.Lookup(""), "" }))
        {
            pendingFlags = StorageLocation.None;
            flags = pendingFlags.Value;
            return false;
        }
        pendingFlags = FlagHelper.Parse(value, StorageLocation.None, true, NumberStyles.None, null);
        flags = pendingFlags.Value;
        return flags != 0;
    }

    public static void SetFlags(StorageLocation flags)
    {
        // Before a load has completed, the flags are only queued for the next `TryGetFlags`.
        // Afterwards, the reset runs immediately.
        if (resetAction == null || Current == null)
        {
            pendingFlags = flags;
            return;
        }
        resetAction(flags);
    }

    public static void SaveCurrent()
    {
        // Requires a prior `LoadSettings`, otherwise `Current` is null. The save result is
        // discarded.
        Current.SaveSettings();
    }
}
