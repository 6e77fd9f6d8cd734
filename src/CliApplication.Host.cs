using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Extensions.Logging;

/// <summary>
/// The command-line application: its state, folders, [Config] options and the step scopes its code logs with.
/// </summary>
public abstract partial class CliApplication
{
	private static int stepDepth;
	private static bool initialized;

	private PhysicalDirectory baseDirectory;
	private PhysicalDirectory fallbackDirectory;
	private PhysicalDirectory currentDirectory = InitialDirectory;
	private PhysicalDirectory logFolderPath;
	private string logFolderPathOverride;
	private PhysicalDirectory workingDirectory;
	private string workingDirectoryOverride;
	private PhysicalDirectory configDirectory;
	private string configDirectoryOverride;
	private PhysicalDirectory userDataDirectory;
	private string userDataDirectoryOverride;
	private PhysicalDirectory applicationDataDirectory;
	private string applicationDataDirectoryOverride;
	private PhysicalDirectory localDataDirectory;
	private string localDataDirectoryOverride;
	private StorageLocation primaryOptions;
	private StorageLocation secondaryOptions;
	private string outputPath;
	private PersistentSettings services;
	private StringValueBase requiredHost;
	private bool debugEnabled;
	private bool isInteractive;
	private bool? isInteractiveFromArguments;
	private bool isSilent;
	private bool? isSilentFromArguments;
	private bool showHelp;
	private ulong optionFlags;
	private bool logLevelInitialized;
	private int? appliedLogLevel;
	private AppConfig config;

	protected CliApplication(string[] args)
	{
		CommandLineArguments = args ?? Array.Empty<string>();
		Current = this;
	}

	/// <summary>The running application, as its nested helpers name it.</summary>
	private static CliApplication Application => Current;

	/// <summary>The running application.</summary>
	public static CliApplication Current { get; protected set; }

	/// <summary>The arguments the program was started with.</summary>
	public static string[] CommandLineArguments { get; protected set; }

	public static UnixMillis StartedAt { get; }

	/// <summary>The current directory at start.</summary>
	public static PhysicalDirectory InitialDirectory { get; }

	/// <summary>Where log entries go before logging is configured.</summary>
	public static ILogger FallbackLogger { get; set; }

	public static LogFormatter Formatter { get; }

	/// <summary>Depth of the steps open at the moment.</summary>
	public static int StepDepth => stepDepth;

	protected IReadOnlyList<string> CommandLineArgs => CommandLineArguments;

	/// <summary>The application's [Config] properties by option name; filled when the command line is built.</summary>
	protected Dictionary<string, (PropertyInfo, ConfigAttribute)> ConfigProperties { get; private set; }

	internal IReadOnlyDictionary<string, (PropertyInfo, ConfigAttribute)> ConfigEntries => ConfigProperties;

	public AppConfig Config => config ??= CreateConfig();

	public virtual Version Version => GetType().Assembly.GetName().Version ?? new Version(1, 0);

	public virtual string ProductName => GetType().Assembly.GetCustomAttribute<AssemblyProductAttribute>()?.Product ?? GetType().Assembly.GetName().Name;

	public virtual string Publisher => GetType().Assembly.GetCustomAttribute<AssemblyCompanyAttribute>()?.Company ?? ProductName;

	protected virtual string VendorFolderName => Publisher;

	protected virtual string ProductFolderName => ProductName;

	public virtual bool IsMachineScoped => false;

	/// <summary>A log file given on the command line, used instead of the configured one.</summary>
	[Config("", "", "")]
	public string LogFileOverride { get; set; }

	/// <summary>The log level given on the command line.</summary>
	[Config("", "", "")]
	public LogLevel? LogLevelOverride { get; set; }

	/// <summary>The log level named in the settings or on the command line (a level name or number).</summary>
	protected string ConfiguredLogLevel => LogLevelOverride?.ToString();

	protected ToggleState3 LoggingState { get; set; } = ToggleState3.Pending;

	/// <summary>True when the program runs inside a test runner instead of its own start.</summary>
	protected static bool IsCalledFromNUnit => Assembly.GetEntryAssembly() is { } entry && entry != typeof(CliApplication).Assembly;

	protected string FailedSettingsFoundMessage => Strings.Lookup("");

	protected bool IsCommandRuleSuccessfulParsing { get; set; }

	/// <summary>What <see cref="PathInfoReader"/> read about the product path (has HasErrors).</summary>
	protected PathInfoReader.Result CLIParsingResult { get; set; }

	/// <summary>Makes <paramref name="settings"/> the settings that <see cref="Services"/> returns.</summary>
	protected void UseSettings(PersistentSettings settings) => services = settings;

	protected virtual AppConfig CreateConfig() => AppConfig.Instance ?? new AppConfig();

	/// <summary>Collects the [Config] properties of this application, keyed by property name.</summary>
	protected virtual Dictionary<string, (PropertyInfo, ConfigAttribute)> CollectConfigProperties()
	{
		var entries = new Dictionary<string, (PropertyInfo, ConfigAttribute)>(StringComparer.OrdinalIgnoreCase);
		foreach (PropertyInfo property in GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
		{
			if (property.CanWrite && property.GetCustomAttribute<ConfigAttribute>(true) is { } attribute)
				entries[property.Name] = (property, attribute);
		}
		AdjustConfigProperties(entries);
		ConfigProperties = entries;
		return entries;
	}

	/// <summary>Lets derived applications add, drop or disable entries of the [Config] property map.</summary>
	protected virtual void AdjustConfigProperties(Dictionary<string, (PropertyInfo, ConfigAttribute)> properties)
	{
		ParserCallbacks.Instance.RemoveEntry(nameof(ShowHelp), properties);
	}

	private PhysicalDirectory ResolveDirectory(Func<PhysicalDirectory> create, ref string overridePath, string name, string key, string variable, string fallback)
	{
		string path = overridePath;
		if (string.IsNullOrEmpty(path) && !string.IsNullOrEmpty(variable))
			path = Environment.GetEnvironmentVariable(variable);
		if (string.IsNullOrEmpty(path))
			path = fallback;
		return string.IsNullOrEmpty(path) ? create() : new PhysicalDirectory(path, true);
	}

	/// <summary>Begins a logged step of the program; the returned scope ends it.</summary>
	public static ValueRef BeginStep(string name, string group, string separator, string detail, bool log, ConsoleColor? foreground, ConsoleColor? background)
	{
		if (log && Current is { } app && app.IsEnabled(LogLevel.Trace))
			app.Log(LogLevel.Trace, default, string.Concat(new string(' ', stepDepth * 2), group, separator ?? (string.IsNullOrEmpty(group) ? "" : "."), name, detail), null, static (state, _) => state);
		return new ValueRef(ref stepDepth, false);
	}

	public static ValueRef EnterStep(string name, string group, string separator, string detail, bool log, ConsoleColor? foreground, ConsoleColor? background)
		=> BeginStep(name, group, separator, detail, log, foreground, background);

	public static ValueRef Frame(string name, string group, string separator, string detail, bool log, ConsoleColor? foreground, ConsoleColor? background)
		=> BeginStep(name, group, separator, detail, log, foreground, background);

	public static ValueRef ShowStatus(string name, string group, string separator, string detail, bool log, ConsoleColor? foreground, ConsoleColor? background)
		=> BeginStep(name, group, separator, detail, log, foreground, background);

	public static ValueRef EnterScope(string name, string group, string separator, string detail, bool log, ConsoleColor? foreground, ConsoleColor? background)
		=> BeginStep(name, group, separator, detail, log, foreground, background);

	protected ValueRef LogMarginFromCommandLine(string name, string group, string separator, string detail, bool log, ConsoleColor? foreground, ConsoleColor? background)
		=> BeginStep(name, group, separator, detail, log, foreground, background);

	protected ValueRef EnterLogScope(string name, string group, string separator, string detail, bool log, ConsoleColor? foreground, ConsoleColor? background)
		=> BeginStep(name, group, separator, detail, log, foreground, background);

	/// <summary>Writes an entry to the log (errors when an exception is given).</summary>
	protected void WriteLog(string message, EventId eventId, Exception exception, LogLevel? level, string source, string member, int line)
	{
		LogLevel effective = level ?? (exception != null ? LogLevel.Error : LogLevel.Information);
		string text = string.Concat(source, string.IsNullOrEmpty(member) ? "" : "." + member, line > 0 ? "(" + line + ")" : "", string.IsNullOrEmpty(source) && string.IsNullOrEmpty(member) ? "" : ": ", message);
		(IsEnabled(effective) ? this : FallbackLogger)?.Log(effective, eventId, text, exception, static (state, _) => state);
	}

	/// <summary>Reports a problem with the command line or the settings to the log and, when asked, to the console.</summary>
	protected void ShowStatusParsingError(string message, LogLevel level, bool toConsole, Exception exception, EventId eventId, string source, string member)
	{
		WriteLog(message, eventId, exception, level, source, member, 0);
		if (toConsole)
			Console.Error.WriteLine(Formatter.Format(level, message));
	}
}
