/*
 * Builds the application object that wires a WinForms startup with an Avalonia builder. Launch
 * stores the instance in Current and runs it. The base class then calls the overridden hooks:
 * Initialize registers an AppInstance and sets Avalonia up without starting it, StartServices runs
 * the local service setup first, and ReleaseResources closes the importer connection inside a
 * timed step. Options, dispatcher and settings are each created on first request and cached in
 * instance fields.
 */
using System;
using System.Text.Json.Serialization;
using System.Threading;
using Avalonia;

public sealed partial class MainApp : TranslationBase
{
    private static readonly AppDescriptor s_descriptor;

    private static readonly Win32Startup s_startup;

    private ShutdownHandler _options;

    private ShellContext _shell;

    private UserPreferences _settings;

    /// <summary>
    /// Runs once before first use. It fills the descriptor whose name becomes ApplicationName and
    /// the startup options passed to every constructed instance.
    /// </summary>
    static MainApp()
    {
        s_descriptor = new AppDescriptor(RuntimeInfo.ProductName, Choice.Combined);
        var startup = new Win32Startup
        {
            EnableVisualStyles = true,
            SingleInstance = true,
            SelectionMode = SelectionMode.Single,
            HighDpiMode = System.Windows.Forms.HighDpiMode.DpiUnaware,
        };
        // This lambda runs later, when the splash decides whether to show. It reads Current at
        // that moment, so Current must already be set (Launch does this), and the splash is
        // disabled whenever Bit10 is set.
        startup.Splash.IsEnabled = () => (Current.Flags & BitFlags.Bit10) == 0;
        s_startup = startup;
    }

    /// <summary>
    /// 当前程序集
    /// </summary>
    internal static System.Reflection.Assembly EntryAssembly => AssemblyHost.Assembly;

    /// <summary>
    /// Serialized under the name IsParallel rather than the property name, so stored settings keep
    /// that key.
    /// </summary>
    [JsonPropertyName("IsParallel"), Config("并行计算", "并行计算", "九004")]
    public bool IsEnabled { get; set; } = false;

    /// <summary>
    /// Current is assigned before Run, so code reached during Run, such as the splash check, finds
    /// the instance.
    /// </summary>
    public static void Launch(string[] args) // 入口函数
    {
        Current = new MainApp(args);
        Current.Run();
    }

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="args"></param>
    private MainApp(string[] args)
        : base(args, s_startup) {}

    public static MainApp Current { get; private set; }

    protected override string ApplicationName => s_descriptor.Name;

    protected override System.Windows.Forms.Form CreateMainWindow(IServiceProvider provider) => MainForm.Instance;

    public override ShutdownHandler CreateOptions()
    {
        // The ??= makes repeated calls return the same handler. Its shutdown callback is only
        // built once.
        return _options ??= new ShutdownHandler
        {
            OnShutdown = () => BrandingText.Show(HttpStatus.LengthRequired, "", "", null, "", null, AccessMask.All),
        };
    }

    protected override void ReleaseResources()
    {
        // The step opened here is closed in finally, so it ends even if closing the connection or
        // base cleanup throws.
        ValueRef step = CliApplication.BeginStep(Strings.Lookup(""), Strings.Lookup(""), null, null, true, null, null);
        try
        {
            // Null-conditional, so there is no call when no importer connection exists. The close
            // happens before base cleanup.
            LegacyDataImporter.Connection?.Close();
            base.ReleaseResources();
        }
        finally
        {
            step.End();
        }
    }

    protected override void ConfigureOptions(StorageLocation location)
    {
        base.ConfigureOptions(location);
    }

    /// <summary>
    /// Created on first call from the shared descriptor and reused afterwards.
    /// </summary>
    public override ShellContext GetDispatcher() => _shell ??= new ShellContext(s_descriptor);

    /// <summary>
    /// Loaded once with the four listed type arguments. Later calls return the cached object.
    /// </summary>
    public override UserPreferences CreateSettings() =>
        _settings ??= PersistentSettings.LoadSettings<UserPreferences, RenderOptions2, StartupState, EmptyView>(true, null, null, null, null);

    protected override void Initialize(ConfigWrapper config)
    {
        // The AppInstance constructor sets AppInstance.Instance, so this line also publishes that
        // static before Avalonia is set up.
        AppSettings2.Register(new AppInstance());
        // SetupWithoutStarting prepares Avalonia without running its own loop, leaving the main
        // loop to the base class.
        BuildAvaloniaApp().SetupWithoutStarting();
        base.Initialize(config);
    }

    /// <summary>
    /// 初始化服务
    /// </summary>
    /// <param name="p"></param>
    protected internal override void StartServices(CancellationToken p)
    {
        // Local service setup runs before base.StartServices, so base services start after it.
        Initializeservice();

        base.StartServices(p);
    }

    private AppBuilder BuildAvaloniaApp()
    {
        ValueRef step = CliApplication.BeginStep(Strings.Lookup(""), Strings.Lookup(""), null, null, true, null, null);
        try
        {
            // The platform options from the shared startup object configure a builder for
            // ThemedWindow. The step still ends in finally after the return value is computed.
            return s_startup.PlatformOptions.Build(AppBuilder.Configure<ThemedWindow>());
        }
        finally
        {
            step.End();
        }
    }
}
