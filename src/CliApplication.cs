/*
 * Base of the command-line application. The static constructor sets process-wide defaults such as
 * empty arguments, start time, initial directory, a null fallback logger and the default
 * formatter. Persistent settings are loaded lazily. The directory-root factories choose, through
 * UsesLocalSettings, between a tree under BaseDirectory and per-publisher, per-product
 * operating-system folders. A nested singleton holds small callbacks that remove or disable config
 * entries, read names and messages, and test the log level against Current's override and minimum
 * levels.
 */
using System;
using System.Collections.Generic;
using System.CommandLine.Parsing;
using System.IO;
using System.Reflection;
using System.Text.Json.Serialization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

public abstract partial class CliApplication : BaseLogger, ILogger {
	protected virtual void OnOptionsParsed(StorageLocation location) { }

	/// <summary>
	/// Ends the process through Environment.Exit and does not return.
	/// </summary>
	public static void ExitWith(StatusCode5 exitCode = default) => Environment.Exit(StatusCode5.ToInt(exitCode));

	static CliApplication() {
		CommandLineArguments = Array.Empty<string>();
		StartedAt = UnixMillis.UtcNow;
		InitialDirectory = PhysicalDirectory.CurrentDirectoryEntry;
		FallbackLogger = NullLogger.Instance;
		Formatter = LogFormatter.Default;
		initialized = false;
	}

	/// <summary>
	/// Throws NotSupportedException when requiredHost was never set, unless a derived class
	/// overrides it.
	/// </summary>
	public virtual StringValueBase RequiredHost => requiredHost ?? throw new NotSupportedException();

	/// <summary>
	/// Loads on first access and caches the result in services; a null result would trigger another
	/// load on the next access.
	/// </summary>
	public virtual PersistentSettings Services => services ?? (services = PersistentSettings.LoadSettings<PersistentSettings, ServiceKind, ConfigBase, ConfigurationValidator>(true, null, null, null, null));

	[JsonPropertyName("")]
	[Config("", "", "")]
	public StorageLocation PrimaryOptions {
		get => primaryOptions;
		set => primaryOptions = value;
	}

	[JsonPropertyName("")]
	[Config("", "", "")]
	public StorageLocation SecondaryOptions {
		get => secondaryOptions;
		set => secondaryOptions = value;
	}

	[JsonPropertyName("")]
	[Config("", "", "")]
	public string OutputPath {
		get => outputPath;
		set => outputPath = value;
	}

	private PhysicalDirectory CreateAppDataRoot() {
		return new PhysicalDirectory(FsPath.JoinStringPart(UserDataDirectory.EntryValue, Strings.Lookup("")), true);
	}

	private PhysicalDirectory CreateWorkingRoot() {
		string tempDirectory;
		// If no temp directory is available, it falls back to the process's current directory
		// without Publisher or ProductName segments.
		return new PhysicalDirectory(PhysicalDirectory.TryGetTempDirectory(out tempDirectory)
			? FsPath.JoinStringPart(FsPath.JoinStringPart(FsPath.FromString(tempDirectory), Publisher), ProductName)
			: FsPath.FromString(Directory.GetCurrentDirectory()), true);
	}

	private PhysicalDirectory CreateBaseRoot() {
		return new PhysicalDirectory(FsPath.JoinStringPart(UserDataDirectory.EntryValue, Strings.Lookup("")), true);
	}

	private PhysicalDirectory CreateUserDataRoot() {
		// With local settings, the path is under BaseDirectory, two fixed segments and the OS user
		// name, so each user gets a separate folder; otherwise it is
		// LocalApplicationData/Publisher/ProductName.
		return new PhysicalDirectory(UsesLocalSettings
			? FsPath.JoinStringPart(FsPath.JoinStringPart(FsPath.JoinStringPart(BaseDirectory.EntryValue, Strings.Lookup("")), Strings.Lookup("")), Environment.UserName)
			: FsPath.JoinStringPart(FsPath.JoinStringPart(FsPath.FromSpecialFolder(Environment.SpecialFolder.LocalApplicationData), Publisher), ProductName), true);
	}

	private PhysicalDirectory CreateRoamingRoot() {
		// Uses the same local tree as CreateUserDataRoot; otherwise it uses the roaming
		// ApplicationData folder.
		return new PhysicalDirectory(UsesLocalSettings
			? FsPath.JoinStringPart(FsPath.JoinStringPart(FsPath.JoinStringPart(BaseDirectory.EntryValue, Strings.Lookup("")), Strings.Lookup("")), Environment.UserName)
			: FsPath.JoinStringPart(FsPath.JoinStringPart(FsPath.FromSpecialFolder(Environment.SpecialFolder.ApplicationData), Publisher), ProductName), true);
	}

	private PhysicalDirectory CreateLocalRoot() {
		// The local variant has no user-name segment, so it is shared by all users, as is
		// CommonApplicationData in the other branch.
		return new PhysicalDirectory(UsesLocalSettings
			? FsPath.JoinStringPart(FsPath.JoinStringPart(BaseDirectory.EntryValue, Strings.Lookup("")), Strings.Lookup(""))
			: FsPath.JoinStringPart(FsPath.JoinStringPart(FsPath.FromSpecialFolder(Environment.SpecialFolder.CommonApplicationData), Publisher), ProductName), true);
	}

	[Serializable]
	private sealed class ParserCallbacks {
		internal static readonly ParserCallbacks Instance = new ParserCallbacks();

		internal string GetDefaultName() {
			return Application.WorkingDirectory.PathText;
		}

		internal string GetParseErrorMessage(ParseError error) {
			return error.Message;
		}

		internal void RemoveEntry(string name, Dictionary<string, (PropertyInfo, ConfigAttribute)> entries) {
			// Removing a name that is not present does nothing.
			entries.Remove(name);
		}

		internal void DisableFlag(string name, Dictionary<string, (PropertyInfo, ConfigAttribute)> entries) {
			// Unknown names are ignored. ConfigAttribute is a class, so clearing IsEnabled on the
			// tuple copy changes the stored attribute.
			if (entries.TryGetValue(name, out var entry))
				entry.Item2.IsEnabled = false;
		}

		internal string GetPropertyName((PropertyInfo, ConfigAttribute) entry) {
			return entry.Item1.Name;
		}

		internal bool IsTraceLevelEnabled() {
			// With no override, GetValueOrDefault yields LogLevel.Trace, which counts as not None;
			// the console minimum level must also be below None.
			return Current.LogLevelOverride.GetValueOrDefault() != LogLevel.None && Current.Services.UserSettings.Logging.ConsoleMinimumLevel < LogLevel.None;
		}

		internal bool IsNotOffLevel() {
			return Current.LogLevelOverride.GetValueOrDefault() != LogLevel.None;
		}

		internal bool IsNotOffLevelAlt() {
			return Current.LogLevelOverride.GetValueOrDefault() != LogLevel.None;
		}

		internal bool IsFilteredLevelEnabled() {
			// Same override test as the trace check, but against the file minimum level instead of
			// the console one.
			return Current.LogLevelOverride.GetValueOrDefault() != LogLevel.None && Current.Services.UserSettings.Logging.FileMinimumLevel < LogLevel.None;
		}
	}
}
