/*
 * Static helpers that translate enum values: a merge mode to a read permission, a stage to a
 * three-way toggle, and a storage location to one of the current application's directories.
 */
using System.CommandLine;
using System.CommandLine.Invocation;
using System.CommandLine.Parsing;
using System.Text.Json.Serialization;

#nullable enable

public static class Mappings
{
	public static bool IsReadAllowed(MergeMode mode)
	{
		// Denied wins: a mode with both Read and Denied set is not readable, and a mode without
		// Read is never readable.
		return !FlagHelper.HasFlag<MergeMode>(mode, MergeMode.Denied) && FlagHelper.HasFlag<MergeMode>(mode, MergeMode.Read);
	}

	public static ToggleState3 MapKind(Stage4 stage)
	{
		ToggleState3 result;
		switch (stage)
		{
		case Stage4.None:
			result = ToggleState3.Off;
			break;
		case Stage4.Started:
			result = ToggleState3.On;
			break;
		case Stage4.Completed:
			result = ToggleState3.On;
			break;
		case Stage4.Closed:
			result = ToggleState3.On;
			break;
		// None alone maps to Off, and any stage outside the four named ones maps to Mixed.
		default:
			result = ToggleState3.Mixed;
			break;
		}
		return result;
	}

	public static PhysicalDirectory GetFolder(StorageLocation location, PhysicalDirectory fallback = null)
	{
		PhysicalDirectory result;
		switch (location)
		{
		case StorageLocation.User:
			result = CliApplication.Current.UserDataDirectory;
			break;
		case StorageLocation.Roaming:
			result = CliApplication.Current.ApplicationDataDirectory;
			break;
		case StorageLocation.Machine:
			result = CliApplication.Current.LocalDataDirectory;
			break;
		case StorageLocation.WorkDir:
			result = CliApplication.Current.CurrentDirectory;
			break;
		case StorageLocation.AppDir:
			result = CliApplication.Current.BaseDirectory;
			break;
		case StorageLocation.Temp:
			result = CliApplication.Current.WorkingDirectory;
			break;
		default:
			// Unknown locations return fallback, which is null when the caller omits it.
			result = fallback;
			break;
		}
		return result;
	}
}
