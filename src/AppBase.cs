/*
 * Sets up a Windows Forms desktop application on top of a shared host framework. AppBase overrides
 * the base class's startup stages: command-line setup, configuration, logging, services, boot,
 * start and closing. It passes most of them to a ServiceHost, and each stage runs inside a named
 * CLI step scope. AppSettings, SettingsProvider, LayoutOptions and TooltipOptions give the default
 * values and the typed settings sections that CreateSettings loads once and then caches.
 */
using System;
using System.CommandLine;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text.Json.Serialization;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.XPath;
using HtmlRenderer.Adapters;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

public abstract partial class AppBase : SingletonHelper
{
    /// <summary>
    /// Set in the constructor, so it points to the most recently constructed AppBase and is null
    /// before any construction.
    /// </summary>
    public static AppBase Instance => instance;
    /// <summary>
    /// Besides recording the instance, installs process-wide static hooks: the feature check
    /// condition always returns false, control images come from GlobalSettings.Images and are
    /// redrawn right after being set, and styled combo boxes get an 8pt regular font from
    /// FontCache.
    /// </summary>
    protected AppBase(string[] args, AppSettings settings) : base(args, settings)
    {
        instance = this;
        CachedFeatureCheck.Condition = static () => false;
        ControlImageHooks.DefaultImage = static () => GlobalSettings.Images.DefaultImage;
        // The hook is a factory that returns the setter delegate, so callers invoke it once to get
        // the (control, image) action.
        ControlImageHooks.ImageSetter = static () => static (control, image) =>
        {
            GlobalSettings.Images.GetEntry(control).Image = image;
            GlobalSettings.Images.Redraw(control);
        };
        StyledComboBox.DefaultFontProvider = static () => FontCache.GetFont(8f, FontStyle.Regular);
    }
    /// <summary>
    /// Lazily created on the first call and reused after that, so every caller shares one settings
    /// provider loaded from persistent storage.
    /// </summary>
    public override SettingsProvider CreateSettings() => settingsProvider ??= PersistentSettings.LoadSettings<SettingsProvider, LayoutOptions, TooltipOptions, ServiceOptions>(true, null, null, null, null);
    ServiceHost IHasServiceHost.Host => serviceHost;
    public override ProductIdentity ProductInfo => productInfo ??= serviceHost.ProductInfo;
    public override System.Version Version => version ??= serviceHost.Descriptor.Version;
    public virtual Icon AppIcon => appIcon;
    protected override void ConfigureCommands(RootCommand command)
    {
        // Each stage override opens a step scope and ends it in finally, so the step is closed
        // even when the wrapped call throws.
        var scope = CliApplication.EnterStep(Strings.Lookup(""), Strings.Lookup(""), null, null, true, null, null);
        try
        {
            base.ConfigureCommands(command);
            serviceHost.AddConfigOptions(command);
            // A matching option is hidden from help output but still parsed; if none is found, the
            // command is left unchanged.
            if (CommandOptionFinder.FindOption(command, Strings.Lookup("")) is { } option)
                option.IsHidden = true;
        }
        finally
        {
            scope.EndStep();
        }
    }
    protected override void AdjustConfigProperties(Dictionary<string, (PropertyInfo, ConfigAttribute)> properties)
    {
        var scope = CliApplication.EnterStep(Strings.Lookup(""), Strings.Lookup(""), null, null, true, null, null);
        try
        {
            base.AdjustConfigProperties(properties);
            // Runs after the base adjustment, so entries the service host disables are dropped
            // even if the base added them.
            serviceHost.RemoveDisabledEntries(properties);
        }
        finally
        {
            scope.EndStep();
        }
    }
    [ConfigAttribute("", "", "")]
    [JsonPropertyName("")]
    public string UserDataFolder
    {
        get => userDataFolder;
        set => userDataFolder = value;
    }
    [ConfigAttribute("", "", "")]
    [JsonPropertyName("")]
    public string PluginFolder
    {
        get => pluginFolder;
        set => pluginFolder = value;
    }
    [ConfigAttribute("", "", "")]
    [JsonPropertyName("")]
    public bool EnableTelemetry
    {
        get => enableTelemetry;
        set => enableTelemetry = value;
    }
    [ConfigAttribute("", "", "")]
    [JsonPropertyName("")]
    public string LogFolder
    {
        get => logFolder;
        set => logFolder = value;
    }
    [ConfigAttribute("", "", "")]
    public int? HighDpiMode
    {
        get => highDpiMode;
        set => highDpiMode = value;
    }
    /// <summary>
    /// Maps the nullable integer setting to the WinForms enum: null gives null, and an integer that
    /// is not a defined HighDpiMode value (for example -1) also gives null instead of an invalid
    /// enum.
    /// </summary>
    protected sealed override System.Windows.Forms.HighDpiMode? ResolvedHighDpiMode
        => HighDpiMode is { } mode && Enum.IsDefined(CoreUtilities.SetAndReturn((System.Windows.Forms.HighDpiMode)mode, out var resolved)) ? resolved : null;
    protected override void ConfigureLogging(ILoggingBuilder builder)
    {
        var scope = CliApplication.EnterStep(Strings.Lookup(""), Strings.Lookup(""), null, null, true, null, null);
        try
        {
            base.ConfigureLogging(builder);
            // Applied after the base logging setup so the service host's minimum level takes
            // effect on the same builder.
            serviceHost.SetMinimumLogLevel(builder);
        }
        finally
        {
            scope.EndStep();
        }
    }
    protected override void ConfigureLoggingProviders(ILoggingBuilder builder)
    {
        var scope = CliApplication.EnterStep(Strings.Lookup(""), Strings.Lookup(""), null, null, true, null, null);
        try
        {
            base.ConfigureLoggingProviders(builder);
            serviceHost.AddLoggingProviders(builder);
        }
        finally
        {
            scope.EndStep();
        }
    }
    protected sealed override MainWindowView CreateMainWindow(MainWindowContext context)
    {
        var scope = CliApplication.EnterStep(Strings.Lookup(""), Strings.Lookup(""), null, null, true, null, null);
        try
        {
            return serviceHost.CreateMainView(context);
        }
        finally
        {
            scope.EndStep();
        }
    }
    /// <summary>
    /// Service registration is handed to the service host alone; the base implementation is not
    /// called here.
    /// </summary>
    protected override void ConfigureServices(HostBuilderContext context, IServiceCollection services)
    {
        var scope = CliApplication.EnterStep(Strings.Lookup(""), Strings.Lookup(""), null, null, true, null, null);
        try
        {
            serviceHost.RegisterServices(context, services);
        }
        finally
        {
            scope.EndStep();
        }
    }
    /// <summary>
    /// Sealed so subclasses customise initialisation through the ConfigWrapper overload below,
    /// which every call reaches through this wrapper.
    /// </summary>
    protected sealed override void Initialize(InitializationContext config) => Initialize(new ConfigWrapper(config));
    protected virtual void Initialize(ConfigWrapper config)
    {
        var scope = CliApplication.EnterStep(Strings.Lookup(""), Strings.Lookup(""), "-", null, true, null, null);
        try
        {
            base.Initialize(config);
        }
        finally
        {
            scope.EndStep();
        }
    }
    protected override bool CanStart(StartRequest request)
    {
        var scope = CliApplication.EnterStep(Strings.Lookup(""), Strings.Lookup(""), null, null, true, null, null);
        try
        {
            // The result decides whether startup continues; false comes from the host's
            // single-instance check.
            return serviceHost.TryAcquireSingleInstance(request);
        }
        finally
        {
            scope.EndStep();
        }
    }
    protected override MainWindowView ResolveView(ExitResult result, MainWindowView view)
    {
        var scope = CliApplication.EnterStep(Strings.Lookup(""), Strings.Lookup(""), null, null, true, null, null);
        try
        {
            return serviceHost.GetViewToShow(result, view);
        }
        finally
        {
            scope.EndStep();
        }
    }
    protected internal override void StartServicesCore(CancellationToken cancellationToken)
    {
        var scope = CliApplication.EnterStep(Strings.Lookup(""), Strings.Lookup(""), null, null, true, null, null);
        try
        {
            base.StartServicesCore(cancellationToken);

            // Registered after base services start, so the HTML renderer adapter can resolve
            // resources from the shared assembly and from the concrete application's assembly.
            var sharedAssembly = typeof(JALRERIX.LEGACY.SharedResources).Assembly;
            // GetType() returns the runtime subclass, so this is the derived application's
            // assembly, not necessarily the one defining AppBase.
            var ownAssembly = GetType().Assembly;

            RAdapter.References.Add(sharedAssembly);
            RAdapter.References.Add(ownAssembly);
        }
        finally
        {
            scope.EndStep();
        }
    }
    protected sealed override void Boot()
    {
        var scope = CliApplication.EnterStep(Strings.Lookup(""), Strings.Lookup(""), null, null, true, null, null);
        try
        {
            serviceHost.PrepareWinForms();
        }
        finally
        {
            scope.EndStep();
        }
    }
    protected override void OnStart()
    {
        var scope = CliApplication.EnterStep(Strings.Lookup(""), Strings.Lookup(""), null, null, true, null, null);
        try
        {
            base.OnStart();
        }
        finally
        {
            scope.EndStep();
        }
    }
    protected override void OnClosing(CancelEventArgs? args = null)
    {
        var scope = CliApplication.EnterStep(Strings.Lookup(""), Strings.Lookup(""), null, null, true, null, null);
        try
        {
            base.OnClosing(args);
            // The host is notified after the base closing logic, with the same args, so it sees
            // any cancellation the base has already set.
            serviceHost.OnMainWindowClosing(mainView, args);
        }
        finally
        {
            scope.EndStep();
        }
    }
    /// <summary>
    /// Cached like the settings provider: one ShutdownHandler per application instance.
    /// </summary>
    public override ShutdownHandler CreateOptions() => shutdownHandler ??= new ShutdownHandler();
    public virtual AppTheme Theme => theme ??= new AppTheme();
    /// <summary>
    /// Usable as a timer or thread callback: state must be null (meaning the main window) or a
    /// Form, and any other object makes the call return without action.
    /// </summary>
    public void RestoreWindow(object? state)
    {
        Form? form = null;
        if (state is not null && (form = state as Form) is null)
            return;

        try
        {
            form ??= mainWindow;

            // From a non-UI thread, the call is marshalled to the form's thread and re-enters with
            // the form itself as state, so the second pass skips the null fallback.
            if (form?.InvokeRequired == true)
            {
                form.Invoke(new Action(() => RestoreWindow(form)));
                return;
            }
        }
        catch
        {
        }

        try
        {
            // Only a minimized window that is also visible is restored; hidden or already normal
            // or maximized windows are left as they are.
            if (form is not null && form.WindowState == FormWindowState.Minimized && form.Visible)
            {
                form.WindowState = FormWindowState.Normal;
            }
        }
        catch
        {
        }
    }
}
/// <summary>
/// Adds no members; it exists to give the virtual Initialize overload its own parameter type.
/// </summary>
public sealed class ConfigWrapper : InitializationContext
{
    public ConfigWrapper(InitializationContext config) : base(config)
    {
    }
}
public class AppSettings : AppSettingsBase
{
    /// <summary>
    /// Defaults apply before any persisted values load: services enabled and started in the
    /// background from ServiceHost's assembly, DPI-unaware rendering, visual styles, a single
    /// instance, and settings saved on exit.
    /// </summary>
    public AppSettings()
    {
        Services.Enabled = true;
        // The mask value is kept as given; it selects which service parts are enabled.
        Services.Parts = (BitMask)706;
        Services.StartInBackground = true;
        Services.Assemblies = [typeof(ServiceHost).Assembly];
        highDpiMode = System.Windows.Forms.HighDpiMode.DpiUnaware;
        enableVisualStyles = true;
        singleInstance = true;
        saveSettingsOnExit = true;

        // Settings storage reads strictly and uses the roaming profile folder as its primary
        // location.
        Storage = new SectionTwoOptions()
        {
            ReadStrictly = true,
            PrimaryFolderKind = StorageLocation.Roaming
        };
        // Console output logs errors only and the log file logs warnings and above, while the
        // overall minimum of Error filters warnings out before they reach either.
        Log.ConsoleLevels = new(LogLevel.Error, LogLevel.None, LogLevel.None);
        Log.FileLevels = new(LogLevel.Warning, LogLevel.None, LogLevel.None);
        Log.OverallMinimumLevel = LogLevel.Error;
    }
}
public class SettingsProvider : SettingsProviderBase
{
    /// <summary>
    /// A trailing backslash is added so the path is treated as a folder, for example a folder path
    /// C:\Users\x\AppData\Roaming becomes C:\Users\x\AppData\Roaming\.
    /// </summary>
    public static FsPath RoamingDataFolder => FsPath.FromString(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\");
    public static FsPath LocalDataFolder => FsPath.FromString(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\");
    /// <summary>
    /// Each section factory casts a stored settings part to its concrete type, and an
    /// InvalidCastException results if the part holds another type.
    /// </summary>
    public override LayoutOptions CreateLayoutOptions() => (LayoutOptions)UserPart;
    public override TooltipOptions CreateTooltipOptions() => (TooltipOptions)RoamingPart;
    public override ServiceOptions CreateServiceOptions() => (ServiceOptions)MachinePart;
    /// <summary>
    /// Reads name/value pairs from an XML settings file; a null file yields an empty dictionary
    /// with ordinal key comparison.
    /// </summary>
    public static Dictionary<string, string> LoadSettings(FileEntry? file, string rootName = "JaldeDor.Settings")
    {
        if (file is null)
            return new Dictionary<string, string>(StringComparer.Ordinal);

        return CollectionExtensions2.ToDictionaryWithComparer<string, string>(
            XmlHelper.LoadXmlDocument(file, default(TextEncoding), null, LoadOptions.None).XPathSelectElements($@"//{rootName}/user-setting")
                .Where(static element => XmlHelper.GetAttributeValue(element, "name", "") == @"QuaraRa.VersionGuid")
                .Select(static element => new KeyValuePair<string, string>(XmlHelper.GetAttributeValue(element, "name", ""), XmlHelper.FindDescendant(element, "value")?.Value)),
            StringComparer.Ordinal,
            default(Quadrant));
    }
}
public class LayoutOptions : LayoutOptionsBase
{
    public LayoutOptions()
    {
        headerStyle = HeaderStyleSettings.astn;
        panelSlot = SlotKind.asrf;
    }
}
public partial class TooltipOptions : TooltipOptionsBase
{
    /// <summary>
    /// Tooltips default to enabled and pinnable with a delay of 700; body text uses the system UI
    /// font at default size, and titles use a 10pt monospace font.
    /// </summary>
    public TooltipOptions()
    {
        tooltipsEnabled = true;
        tooltipsPinnable = true;
        tooltipsDelay = 700;

        textFont = new FontContext(FontDescriptor.SystemUI, FontContext.DefaultSize, default(InlineStyle));
        titleFont = new FontContext(FontDescriptor.SystemMonospace, 10f, AspectMode.yec, default(InlineStyle));
    }
    public bool TooltipsEnabled
    {
        get => tooltipsEnabled;
        set => tooltipsEnabled = value;
    }
    public bool TooltipsPinnable
    {
        get => tooltipsPinnable;
        set => tooltipsPinnable = value;
    }
    public int TooltipsDelay
    {
        get => tooltipsDelay;
        set => tooltipsDelay = value;
    }

    [JsonPropertyName("")]
    public bool ShowIcons
    {
        get => showIcons;
        set => showIcons = value;
    }
    [JsonPropertyName("")]
    public bool ShowHints
    {
        get => showHints;
        set => showHints = value;
    }
    [JsonPropertyName("")]
    public GlobalSettings.TooltipStyle DefaultStyle
    {
        get => defaultStyle;
        set => defaultStyle = value;
    }
}
public class ServiceOptions : ServiceOptionsBase
{
}
