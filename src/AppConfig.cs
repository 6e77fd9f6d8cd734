/*
 * Holds application-wide settings as a process singleton. The first instance built registers
 * itself in Instance. Two Locale values are built per instance: one from the invariant locale and
 * one from the installed UI locale. Section option objects are created on first read and cached in
 * protected fields that subclasses share. Properties with init accessors can be given only in an
 * object initializer or by deserialization, and stay fixed afterwards.
 */
using System.CommandLine;
using System.CommandLine.Invocation;
using System.CommandLine.Parsing;
using System.Text.Json;
using System.Text.Json.Serialization;

#nullable enable

public class AppConfig : ISingleton<AppConfig>
{
	private readonly Locale defaultSettings = Locale.FromCultureInfo(Locale.InvariantLocale);
	
	private readonly Locale currentSettings = Locale.FromCultureInfo(Locale.InstalledUILocale);

	private static AppConfig instance;

	public static AppConfig Instance
	{
		get
		{
			return instance;
		}
		private set
		{
			instance = value;
		}
	}

	public AppConfig()
	{
		// Only the first instance becomes Instance. A later new AppConfig() still builds a
		// separate object, but Instance keeps pointing at the first one.
		if (Instance == null)
		{
			Instance = this;
		}
	}
	
	public Locale DefaultSettings
	{
		get
		{
			return defaultSettings;
		}
	}

	[JsonPropertyName("")]
	public Locale CurrentSettings
	{
		get
		{
			return currentSettings;
		}
		init
		{
			// The init accessor may replace the UI-locale default while the object is being built,
			// which a readonly field allows only at that stage.
			currentSettings = value;
		}
	}

	public SectionOneOptions First
	{
		get
		{
			// The section is created on first access and stored in FirstSection, so repeated reads
			// return the same object. Second, Third and Fourth follow the same pattern.
			return FirstSection ?? (FirstSection = new SectionOneOptions());
		}
	}

	[JsonPropertyName("")]
	public SectionTwoOptions Second
	{
		get
		{
			return SecondSection ?? (SecondSection = new SectionTwoOptions());
		}
		init
		{
			SecondSection = value;
		}
	}

	public SectionThreeOptions Third
	{
		get
		{
			return ThirdSection ?? (ThirdSection = new SectionThreeOptions());
		}
	}

	public SectionFourOptions Fourth
	{
		get
		{
			return FourthSection ?? (FourthSection = new SectionFourOptions());
		}
	}

	public bool IsPortable
	{
		get
		{
			return isPortable;
		}
	}

	public bool IsInstalled
	{
		get
		{
			return isInstalled;
		}
	}
	
	[JsonPropertyName("")]
	public bool Verbose
	{
		get
		{
			return verbose;
		}
		init
		{
			verbose = value;
		}
	}

	public bool IsElevated
	{
		get
		{
			return isElevated;
		}
	}

	public bool IsVerboseEnabled
	{
		get
		{
			// This is true only when Verbose is set and a console is attached, so verbose output
			// stays off without a console.
			return Verbose && PlatformInfo.IsConsoleAttached;
		}
	}

	public bool IsHidden
	{
		get
		{
			return isHidden;
		}
	}

	[JsonPropertyName("")]
	public SelectionMode Options
	{
		get
		{
			return options;
		}
		init
		{
			options = value;
		}
	}

	public bool IsReadOnlyMode
	{
		get
		{
			return isReadOnlyMode;
		}
	}

	public string RootPath
	{
		get
		{
			return rootPath;
		}
	}

	[JsonPropertyName("")]
	public bool Enabled
	{
		get
		{
			return enabled;
		}
		set
		{
			enabled = value;
		}
	}
	
	protected SectionOneOptions FirstSection;
	
	protected SectionTwoOptions SecondSection;
	
	protected SectionThreeOptions ThirdSection;
	
	protected SectionFourOptions FourthSection;
	
	private readonly bool isPortable;
	
	private readonly bool isInstalled;
	
	private readonly bool verbose;
	
	private readonly bool isElevated;
	
	private readonly bool isHidden;
	
	private readonly SelectionMode options;
	
	private readonly bool isReadOnlyMode;
	
	private string rootPath;
	
	private bool enabled;
}
