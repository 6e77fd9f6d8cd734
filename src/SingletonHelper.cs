/*
 * Runs a windowed program in a fixed order of overridable steps. Run builds a System.CommandLine
 * root command whose handler is Start. Start writes the parsed options into the [Config]
 * properties, loads settings, and asks Initialize and CanStart. It then builds a generic host for
 * logging and services, calls Boot, StartServices and OnStart, creates the main window and runs
 * the message loop. On the way out it cancels the service token, runs the shutdown handler and
 * releases the host.
 */
using System;
using System.Collections.Generic;
using System.CommandLine;
using System.CommandLine.Builder;
using System.CommandLine.Invocation;
using System.CommandLine.Parsing;
using System.ComponentModel;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Application = System.Windows.Forms.Application;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

/// <summary>
/// Base of the windowed application: parses the command line into the [Config] properties, loads the settings,
/// sets up logging and services, shows the main window and runs its message loop, and releases everything after.
/// </summary>
public abstract class SingletonHelper : CliApplication
{
    /// <summary>
    /// Never null after construction, because a null settings argument is replaced by a new
    /// AppSettings.
    /// </summary>
    private readonly AppSettings startSettings;

    /// <summary>The host that does the common work of the start (<see cref="ServiceHost"/>).</summary>
    protected ServiceHost serviceHost;

    /// <summary>Cached product information.</summary>
    protected ProductIdentity productInfo;

    /// <summary>Cached version.</summary>
    protected Version version;

    /// <summary>The main view.</summary>
    protected MainWindowView mainView;

    /// <summary>The main window.</summary>
    protected Form mainWindow;

    /// <summary>
    /// Set in Start and cleared in ReleaseResources, so it is null before start and after release.
    /// </summary>
    private IHost host;

    protected SingletonHelper(string[] args, AppSettings settings) : base(args)
    {
        startSettings = settings ?? new AppSettings();
        serviceHost = new ServiceHost(new AppDescriptor(ApplicationName, default));
    }

    /// <summary>Returns the instance kept in <paramref name="field"/>, creating it on first use.</summary>
    public static T GetOrCreate<T>(ref T field, Func<T> create) where T : class
    {
        // Fast path: an instance already stored is returned without calling create.
        if (field is { } existing)
            return existing;
        T created = create();
        // Stores the new instance only if the field is still null. If another thread stored one
        // first, that one is returned and this one is dropped, so create can run more than once.
        return Interlocked.CompareExchange(ref field, created, null) ?? created;
    }

    /// <summary>The start settings this application was built with.</summary>
    public AppSettings StartSettings => startSettings;

    /// <summary>The main window, while it is shown.</summary>
    public Form MainWindow => mainWindow;

    /// <summary>Start flags given with the option flags on the command line.</summary>
    public BitFlags Flags => (BitFlags)OptionFlagsLow;

    protected virtual string ApplicationName => ProductName;

    /// <summary>
    /// Cached on first read; it also reads Version, which caches base.Version the first time.
    /// </summary>
    public virtual ProductIdentity ProductInfo => productInfo ??= new ProductIdentity(ApplicationName, Version);

    public override Version Version => version ??= base.Version;

    public virtual PersistentSettings CreateSettings() => Services;

    public virtual ShutdownHandler CreateOptions() => new ShutdownHandler();

    public abstract ShellContext GetDispatcher();

    protected virtual HighDpiMode? ResolvedHighDpiMode => null;

    protected virtual void ConfigureCommands(RootCommand command)
    {
    }

    protected virtual void ConfigureOptions(StorageLocation location) => OnOptionsParsed(location);

    protected virtual void ConfigureLogging(ILoggingBuilder builder)
    {
    }

    protected virtual void ConfigureLoggingProviders(ILoggingBuilder builder)
    {
    }

    protected virtual void ConfigureServices(HostBuilderContext context, IServiceCollection services)
    {
    }

    protected virtual void Initialize(InitializationContext config)
    {
    }

    protected virtual bool CanStart(StartRequest request) => true;

    /// <summary>
    /// The default wraps whatever the provider overload returns, and that overload returns null
    /// unless it is overridden.
    /// </summary>
    protected virtual MainWindowView CreateMainWindow(MainWindowContext context) => new MainWindowView(CreateMainWindow(context.Services));

    protected virtual Form CreateMainWindow(IServiceProvider provider) => null;

    internal Form CreateMainForm(IServiceProvider provider) => CreateMainWindow(provider);

    internal HighDpiMode? HighDpiModeToUse => ResolvedHighDpiMode;

    protected virtual MainWindowView ResolveView(ExitResult result, MainWindowView view) => view;

    protected internal virtual void StartServicesCore(CancellationToken cancellationToken)
    {
    }

    protected internal virtual void StartServices(CancellationToken cancellationToken)
    {
        StartServicesCore(cancellationToken);
    }

    protected virtual void Boot()
    {
    }

    protected virtual void OnStart()
    {
    }

    protected virtual void OnClosing(CancelEventArgs args = null)
    {
    }

    protected virtual void ReleaseResources()
    {
        host?.Dispose();
        host = null;
    }

    /// <summary>Runs the application: parses the command line and, unless it only asked for help or failed, starts the program.</summary>
    public int Run()
    {
        // The try/finally ends this step even when parsing or Start throws.
        ValueRef step = BeginStep(Strings.Lookup(""), Strings.Lookup(""), null, null, true, null, null);
        try
        {
            serviceHost.App = this;
            // Collected once here and captured by the handler, so Start gets the same map.
            Dictionary<string, (PropertyInfo, ConfigAttribute)> properties = CollectConfigProperties();
            var root = new RootCommand(ApplicationName);
            ConfigureCommands(root);
            root.SetHandler((InvocationContext context) => context.ExitCode = Start(context, properties));
            Parser parser = new CommandLineBuilder(root).UseDefaults().Build();
            // The handler's result, which is Start's return value, becomes this exit code and also
            // Environment.ExitCode.
            int exitCode = parser.Invoke(CommandLineArguments);
            Environment.ExitCode = exitCode;
            return exitCode;
        }
        finally
        {
            step.End();
        }
    }

    private int Start(InvocationContext context, Dictionary<string, (PropertyInfo, ConfigAttribute)> properties)
    {
        // Options are applied first, so ConfigureOptions, CreateSettings and Initialize already
        // see the parsed values.
        serviceHost.ApplyOptions(context.ParseResult, properties);
        ConfigureOptions(PrimaryOptions);
        var result = new ExitResult(context);

        PersistentSettings settings = CreateSettings();
        UseSettings(settings);
        Initialize(new InitializationContext(startSettings, settings, context));
        // Returning 1 here happens before the host is built, so no window is shown and
        // ReleaseResources is not called.
        if (!CanStart(new StartRequest(CommandLineArguments, startSettings)))
            return 1;

        host = new HostBuilder()
            .ConfigureLogging(builder =>
            {
                // ConfigureLogging runs before ConfigureLoggingProviders on the same builder.
                ConfigureLogging(builder);
                ConfigureLoggingProviders(builder);
            })
            .ConfigureServices(ConfigureServices)
            .Build();
        // Falls back to FallbackLogger when the host registers no ILoggerFactory.
        Logger = host.Services.GetService<ILoggerFactory>()?.CreateLogger(ApplicationName) ?? FallbackLogger;

        Boot();
        using var cancellation = new CancellationTokenSource();
        // The token is passed only when services are enabled. It is cancelled in the finally
        // below.
        if (startSettings.Services.Enabled)
            StartServices(cancellation.Token);
        OnStart();

        // ResolveView may replace or drop the view that CreateMainWindow built.
        mainView = ResolveView(result, CreateMainWindow(new MainWindowContext(host.Services)));
        mainWindow = mainView?.Window;
        try
        {
            // With no window the loop is skipped and the cleanup below runs at once.
            if (mainWindow != null)
            {
                // IsReady is true from the first Shown until FormClosed. FormClosing passes its
                // args, so OnClosing can set Cancel to keep the window open.
                mainWindow.Shown += (_, _) => ViewHost.IsReady = true;
                mainWindow.FormClosing += (_, e) => OnClosing(e);
                mainWindow.FormClosed += (_, _) => ViewHost.IsReady = false;
                Application.Run(mainWindow);
            }
        }
        finally
        {
            // Cancel comes first so services see the stop before the shutdown handler runs and the
            // host is disposed. CreateOptions is called here, so its handler's run-once guard
            // covers only that instance.
            cancellation.Cancel();
            CreateOptions()?.Shutdown();
            ReleaseResources();
        }
        return result.ExitCode;
    }
}
