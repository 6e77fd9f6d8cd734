using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Microsoft.Extensions.Logging;

public abstract partial class CliApplication : BaseLogger, ILogger
{
	#if !_NO_SERVICE_LOGGER__
	private void ApplyLogLevel( string? nmspc = null )
	{
		var pushLog	= EnterLogScope( Strings.Lookup(""), Strings.Lookup(""), null, "("+nmspc+")", true, null, null );
		try
		{
			var firstInit		= !logLevelInitialized;
			logLevelInitialized = true;
			if( !(firstInit || nmspc != null) || !LoggingOptions.IsEnabled )
				return;
			nmspc	??= ConfiguredLogLevel;
			if( nmspc == null && (!firstInit || !IsLoggingEnabled()) )
				return;

			var configured = LogSettings.IsConfigured;
			if( configured && LoggingState == ToggleState3.Pending )
				LoggingState = ToggleState3.Default;
			if( configured && !LoggingOptions.AllowOverride )
				return;

			bool success = false;
			int srvcInt = 0;
			if( StringExtensions.IsEmpty(nmspc) || nmspc == Strings.Lookup("") )
			{
				if( configured )
					return;

				success		= LogSettings.SetLevel( srvcInt = -1, true, LogInternalError )
							|| LogSettings.SetLevel( srvcInt = 0, true, LogInternalError );
			}
			else
			{
				if( nmspc == Strings.Lookup("") )
				{
					srvcInt	= 0;
					success	= true;
				}
				else if( !(success = int.TryParse(nmspc, out srvcInt)) )
					success = (srvcInt = LevelParser.Parse(nmspc, -1)) > -1;

				if( success )
				{
					if( configured )
					{
						try
						{
							FileNative.Reset();
						}
						catch
						{
						}
					}

					success = LogSettings.SetLevel( srvcInt, true, LogInternalError );
					if( !success && srvcInt != 0 )
						success = LogSettings.SetLevel( srvcInt = 0, true, LogInternalError );
				}
			}
			this.appliedLogLevel = success ? srvcInt : null;

			if( success && LoggingState == ToggleState3.Pending )
				LoggingState = ToggleState3.Default;
		}
		finally
		{
			pushLog.Exit();
		}
	}

	private void LogInternalError( Exception ex )
	{
		WriteLog( Strings.Lookup(""), default, ex, null, Strings.Lookup(""), Strings.Lookup(""), 166 );
	}

	/// <summary>	Determines whether logging starts without a configured level </summary>
	protected virtual bool IsLoggingEnabled()
	{
		return RegexMatcher.IsMatch( PlatformInfo.ProcessPath, Strings.Lookup(""), RegexOptions.None )
			|| !LoggingOptions.Settings.Quiet
				&& ((IReadOnlyCollection<string>)CommandLineArgs)?.Count > 0;
	}
	#endif
}
