/*
 * Exposes the application's debug, interactive, silent, help and option-flag switches as
 * configurable properties, and decides whether execution may start after the product path settings
 * are parsed. Outside IsCalledFromNUnit, the interactive and silent values are read once from the
 * command-line arguments and cached. CheckExecutionAllowed parses only when the logging mode is
 * not None or the run is silent. On a parse error it defers to ValidateStartup, which reports the
 * failure and refuses in Single mode or silent runs. Both methods open a log margin scope and
 * dispose it in finally.
 */
using System.Text.Json.Serialization;
using Microsoft.Extensions.Logging;

public partial class CliApplication {
	[Config("", "", "")]
	[JsonPropertyName("")]
	public bool DebugEnabled {
		get => debugEnabled;
		set => debugEnabled = value;
	}

	[Config("", "", "")]
	[JsonPropertyName("")]
	public bool IsInteractive {
		get {
			if (IsCalledFromNUnit)
				return isInteractive;
			// The ??= caches the first parse, so outside IsCalledFromNUnit the setter has no
			// visible effect on this getter.
			return isInteractiveFromArguments ??= ConfigResolver.Argument(PlatformInfo.CommandLineArguments, false, new[] { Strings.Lookup(""), Strings.Lookup(""), "" });
		}
		set => isInteractive = value;
	}

	/// <summary>
	/// &amp;&amp; binds tighter than ||, so AlwaysLocal alone is enough; otherwise
	/// LocalWhenInteractive and IsInteractive must both hold.
	/// </summary>
	public virtual bool UsesLocalSettings => LoggingOptions.AlwaysLocal || LoggingOptions.LocalWhenInteractive && IsInteractive;

	[Config("", "", "")]
	[JsonPropertyName("")]
	public bool IsSilent {
		get {
			if (IsCalledFromNUnit)
				return isSilent;
			return isSilentFromArguments ??= ConfigResolver.Argument(PlatformInfo.CommandLineArguments, false, new[] { Strings.Lookup(""), Strings.Lookup(""), "" });
		}
		set => isSilent = value;
	}

	[Config("[UsageShortOption]", "Usage", "[UsageAlias]")]
	[JsonPropertyName("")]
	public bool ShowHelp {
		get => showHelp;
		set => showHelp = value;
	}

	[Config("", "", "")]
	[JsonPropertyName("")]
	public ulong OptionFlags {
		get => optionFlags;
		set => optionFlags = value;
	}

	/// <summary>
	/// Takes the upper 32 bits, while OptionFlagsLow truncates to the lower 32; for example
	/// 0x0000000100000002 gives High 1 and Low 2.
	/// </summary>
	public uint OptionFlagsHigh => (uint)(OptionFlags >> 32);

	public uint OptionFlagsLow => (uint)OptionFlags;

	protected virtual string ProductPath => string.Concat(ProductName, Strings.Lookup(""));

	private bool CheckExecutionAllowed() {
		var scope = LogMarginFromCommandLine(Strings.Lookup(""), Strings.Lookup(""), null, null, true, null, null);

		try {
			if (LoggingOptions.Mode != SelectionMode.None || IsSilent) {
				CLIParsingResult = PathInfoReader.Read(ProductPath, true);
				var successParsing = !CLIParsingResult.HasErrors;
				IsCommandRuleSuccessfulParsing = successParsing;
				// A parse error does not fail by itself; ValidateStartup decides whether startup
				// continues.
				return successParsing || ValidateStartup();
			}

			return true;
		}
		finally {
			scope.Dispose();
		}
	}

	protected virtual bool ValidateStartup() {
		var scope = LogMarginFromCommandLine(Strings.Lookup(""), Strings.Lookup(""), null, null, true, null, null);

		try {
			if (LoggingOptions.Mode == SelectionMode.Single || IsSilent) {
				// When IsSilent is true, an extra looked-up segment is appended to the failure
				// message.
				ShowStatusParsingError(string.Concat(FailedSettingsFoundMessage, Strings.Lookup(""), IsSilent ? Strings.Lookup("") : "", Strings.Lookup("")), LogLevel.Error, true, null, default(EventId), null, null);
				return false;
			}

			return true;
		}
		finally {
			scope.Dispose();
		}
	}
}
