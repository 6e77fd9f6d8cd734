/*
 * Holds UI preferences serialized under the JSON names on each property, which differ from the
 * property names and are the keys stored data is matched against. Shortcut items, profiles and
 * window behavior are created empty on first read, so their getters never return null. The other
 * settings are written through BusExtensions.TrySet or SetProperty, and the constructor turns on
 * animation, system theme and hotkeys.
 */
using System.Text.Json.Serialization;

public class UiSettings : ServiceKind
{
    private OrdinalIgnoreCaseFactoryDictionary<ShortcutItem> shortcutItems;

    private OrdinalIgnoreCaseFactoryDictionary<CurveState> profiles;

    private WindowBehaviorSettings windowBehavior;

    private HeaderStyleSettings headerStyle;

    private SlotKind primaryShadow;

    private SlotKind secondaryShadow;

    private ItemLevel animationSetting;

    private bool useSystemTheme;

    private bool enableHotkeys;

    [JsonPropertyName("PopularProcesses")]
    public OrdinalIgnoreCaseFactoryDictionary<ShortcutItem> ShortcutItems
    {
        // Assigning null is allowed; the next read replaces it with a new empty dictionary.
        get { return this.shortcutItems ?? (this.shortcutItems = new OrdinalIgnoreCaseFactoryDictionary<ShortcutItem>()); }
        set { this.shortcutItems = value; }
    }

    [JsonPropertyName("PopularLogSources")]
    public OrdinalIgnoreCaseFactoryDictionary<CurveState> Profiles
    {
        get { return this.profiles ?? (this.profiles = new OrdinalIgnoreCaseFactoryDictionary<CurveState>()); }
        set { this.profiles = value; }
    }

    [JsonPropertyName("")]
    public WindowBehaviorSettings WindowBehavior
    {
        get { return this.windowBehavior ?? (this.windowBehavior = new WindowBehaviorSettings()); }
        set { this.windowBehavior = value; }
    }

    [JsonPropertyName("LogFilter")]
    public HeaderStyleSettings HeaderStyle
    {
        // Unlike the three properties above, HeaderStyle has no lazy default and stays null until
        // it is set.
        get
        {
            return this.headerStyle;
        }
        set
        {
            BusExtensions.TrySet(this, ref this.headerStyle, value, null, null, NotifyFlags.None,
                global::Strings.Lookup(""), default(BindingOptions<BindingTarget>));
        }
    }

    [JsonPropertyName("")]
    public SlotKind PrimaryShadow
    {
        get
        {
            return this.primaryShadow;
        }
        set
        {
            BusExtensions.TrySet(this, ref this.primaryShadow, value, null, null, NotifyFlags.None,
                global::Strings.Lookup(""), default(BindingOptions<BindingTarget>));
        }
    }

    [JsonPropertyName("")]
    public SlotKind SecondaryShadow
    {
        get
        {
            return this.secondaryShadow;
        }
        set
        {
            BusExtensions.TrySet(this, ref this.secondaryShadow, value, null, null, NotifyFlags.None,
                global::Strings.Lookup(""), default(BindingOptions<BindingTarget>));
        }
    }

    [JsonPropertyName("BiCrush_")]
    public ItemLevel AnimationSetting
    {
        get
        {
            return this.animationSetting;
        }
        set
        {
            BusExtensions.TrySet(this, ref this.animationSetting, value, null, null, NotifyFlags.None,
                global::Strings.Lookup(""), default(BindingOptions<BindingTarget>));
        }
    }

    /// <summary>
    /// A Boolean view of AnimationSetting that is not serialized. Any level other than None reads
    /// as true, and writing maps true to All and false to None. Writing back the value just read
    /// therefore turns any level besides None into All.
    /// </summary>
    [JsonIgnore]
    public bool Animated
    {
        get
        {
            return this.AnimationSetting != ItemLevel.None;
        }
        set
        {
            this.AnimationSetting = (value ? ItemLevel.All : ItemLevel.None);
        }
    }

    [JsonPropertyName("StartAnimationOnStartup")]
    public bool UseSystemTheme
    {
        get
        {
            return this.useSystemTheme;
        }
        set
        {
            BusExtensions.TrySet(this, ref this.useSystemTheme, value, null, null, NotifyFlags.None,
                global::Strings.Lookup(""), default(BindingOptions<BindingTarget>));
        }
    }

    [JsonPropertyName("SnowFlurriesOnStartup")]
    public bool EnableHotkeys
    {
        get
        {
            return this.enableHotkeys;
        }
        set
        {
            // Calls SetProperty directly instead of BusExtensions.TrySet, and passes no binding
            // options.
            this.SetProperty(ref this.enableHotkeys, value, null, NotifyFlags.None, global::Strings.Lookup(""));
        }
    }

    /// <summary>
    /// Fields are set directly, so construction calls neither TrySet nor SetProperty.
    /// Deserialization runs after these defaults, so keys missing from the data keep them.
    /// </summary>
    public UiSettings()
    {
        this.animationSetting = ItemLevel.All;
        this.useSystemTheme = true;
        this.enableHotkeys = true;
    }
}
