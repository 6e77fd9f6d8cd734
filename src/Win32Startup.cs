/*
 * Startup settings whose constructor installs a Win32 configuration with platform detection on and
 * CreatePlatformOptions as its factory. If the configuration is null, the getter creates an empty
 * one.
 */
using System.Text.Json.Serialization;

public partial class Win32Startup : AppSettings
{
	private Win32AppConfig _platformOptions;

	public Win32Startup()
	{
		Win32AppConfig obj = new Win32AppConfig
		{
			UsePlatformDetect = true,
			PlatformOptionsFactory = CreatePlatformOptions
		};
		PlatformOptions = obj;
	}

	[JsonPropertyName("")]
	public Win32AppConfig PlatformOptions
	{
		get
		{
			return _platformOptions ?? (_platformOptions = new Win32AppConfig());
		}
		init
		{
			_platformOptions = value;
		}
	}
}
