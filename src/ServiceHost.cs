using System;
using System.Collections.Generic;
using System.CommandLine;
using System.CommandLine.Parsing;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Application = System.Windows.Forms.Application;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using ZLogger;

/// <summary>
/// Does the common work of an application's start: the [Config] options of the command line, logging,
/// services, the single-instance check, the main window, and the work when the window closes.
/// </summary>
public class ServiceHost
{
    private static int stepDepth;
    private readonly Dictionary<string, Option> options = new(StringComparer.OrdinalIgnoreCase);
    private Mutex instanceMutex;

    private readonly ThemePresets presets;

    public ServiceHost(AppDescriptor descriptor, ThemePresets presets = null)
    {
        Descriptor = descriptor;
        this.presets = presets;
    }

    /// <summary>The application being run.</summary>
    public SingletonHelper App { get; set; }

    /// <summary>The application's description.</summary>
    public AppDescriptor Descriptor { get; }

    /// <summary>The UI presets (created on the UI thread at first use, after WinForms is set up).</summary>
    public ThemePresets Presets => presets ?? ThemePresets.Default;

    /// <summary>Product information of the application.</summary>
    public ProductIdentity ProductInfo => new ProductIdentity(Descriptor.Name, Descriptor.Version);

    public static ValueRef BeginStep(string name, string group, string separator, string detail, bool log, ConsoleColor? foreground, ConsoleColor? background)
        => CliApplication.BeginStep(name, group, separator, detail, log, foreground, background);

    /// <summary>Adds an option for each enabled [Config] property of the application to the command.</summary>
    public void AddConfigOptions(RootCommand command)
    {
        foreach (var (name, (property, attribute)) in App.ConfigEntries)
        {
            if (!attribute.IsEnabled)
                continue;
            var option = (Option)Activator.CreateInstance(typeof(Option<>).MakeGenericType(property.PropertyType), "--" + name, attribute.Description);
            if (attribute.Alias is { Length: > 1 } alias && (alias[0] == '-' || alias[0] == '/') && !alias.Any(char.IsWhiteSpace))
                option.AddAlias(alias);
            command.AddOption(option);
            options[name] = option;
        }
    }

    /// <summary>Drops the [Config] entries that are switched off.</summary>
    public void RemoveDisabledEntries(Dictionary<string, (PropertyInfo, ConfigAttribute)> properties)
    {
        foreach (var name in properties.Where(static entry => !entry.Value.Item2.IsEnabled).Select(static entry => entry.Key).ToList())
            properties.Remove(name);
    }

    /// <summary>Writes the values given on the command line into the application's [Config] properties.</summary>
    public void ApplyOptions(ParseResult result, Dictionary<string, (PropertyInfo, ConfigAttribute)> properties)
    {
        foreach (var (name, option) in options)
        {
            if (result.FindResultFor(option) is { IsImplicit: false } && properties.TryGetValue(name, out var entry))
                entry.Item1.SetValue(App, result.GetValueForOption(option));
        }
    }

    /// <summary>Sets the log levels from the start settings and the command line.</summary>
    public void SetMinimumLogLevel(ILoggingBuilder builder)
    {
        SectionFourOptions section = App.StartSettings.Log;
        SectionFourOptions.Current = section;
        LogLevel minimum = App.LogLevelOverride ?? (App.DebugEnabled ? LogLevel.Trace : section.MinimumLevel);
        builder.SetMinimumLevel(minimum);
    }

    /// <summary>Adds the file log (ZLogger) whose target the file log options describe.</summary>
    public void AddLoggingProviders(ILoggingBuilder builder)
    {
        ZLoggerTarget target = FileLogOptions.GetShared(App.ProductName);
        LogLevel fileLevel = App.StartSettings.Log.File.For(App.Config.Verbose, App.DebugEnabled);
        if (fileLevel != LogLevel.None)
            builder.AddZLoggerRollingFile(options => target.ApplyTo(options, App.ProductName)).AddFilter<ZLogger.Providers.ZLoggerRollingFileLoggerProvider>(null, fileLevel);
        LogLevel consoleLevel = App.StartSettings.Log.Console.For(App.Config.Verbose, App.DebugEnabled);
        if (consoleLevel != LogLevel.None && PlatformInfo.IsConsoleAttached)
            builder.AddZLoggerConsole().AddFilter<ZLogger.Providers.ZLoggerConsoleLoggerProvider>(null, consoleLevel);
    }

    /// <summary>Creates the main view around the application's main window.</summary>
    public MainWindowView CreateMainView(MainWindowContext context) => new MainWindowView(App.CreateMainForm(context.Services));

    /// <summary>Registers the application, its settings and configuration as services.</summary>
    public void RegisterServices(HostBuilderContext context, IServiceCollection services)
    {
        services.AddSingleton<CliApplication>(App);
        services.AddSingleton(App.GetType(), App);
        services.AddSingleton(App.Config);
        if (App.Services is { } settings)
            services.AddSingleton(settings.GetType(), settings);
    }

    /// <summary>False when the application must run once only and another instance already runs.</summary>
    public bool TryAcquireSingleInstance(StartRequest request)
    {
        if (!request.Settings.SingleInstance)
            return true;
        instanceMutex = new Mutex(true, "Local\\" + Descriptor.Name, out bool created);
        if (created)
            return true;
        instanceMutex.Dispose();
        instanceMutex = null;
        return false;
    }

    /// <summary>The view to show after the command line ran: none when it ended with an error.</summary>
    public MainWindowView GetViewToShow(ExitResult result, MainWindowView view) => result.ExitCode == 0 ? view : null;

    /// <summary>Prepares WinForms: visual styles and the DPI mode.</summary>
    public void PrepareWinForms()
    {
        AppSettings settings = App.StartSettings;
        Application.SetHighDpiMode(App.HighDpiModeToUse ?? settings.HighDpiMode);
        if (settings.EnableVisualStyles)
            Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);
    }

    /// <summary>When the main window closes: saves the settings (if asked to) and lets the next instance start.</summary>
    public void OnMainWindowClosing(MainWindowView view, CancelEventArgs args)
    {
        if (args?.Cancel == true)
            return;
        if (App.StartSettings.SaveSettingsOnExit)
            App.Services?.HasChanges();
        instanceMutex?.Dispose();
        instanceMutex = null;
    }
}
