/*
 * Resolves and caches the application's directory locations. Each directory property builds its
 * value once through ResolveDirectory, which gets a lambda for the default path and a ref to the
 * matching override string that configuration or JSON can set. The result is kept in a backing
 * field, so later reads skip resolution. Defaults chain on each other: LogFolderPath and
 * ConfigDirectory live under UserDataDirectory, and the data directories live under BaseDirectory
 * when UsesLocalSettings is set, so reading one resolves its parent first.
 */
using System;
using System.IO;
using System.Text.Json.Serialization;

public abstract partial class CliApplication : BaseLogger
{
	#region IPseudoDI

	public virtual PhysicalDirectory BaseDirectory
	{ get
		=> baseDirectory ??= DefaultPaths.ApplicationBase;
	}

    /// <summary>
    /// Falls back to BaseDirectory, resolving and caching that first if it has not been read yet.
    /// </summary>
    public virtual PhysicalDirectory FallbackDirectory
    { get => fallbackDirectory ??= BaseDirectory;
    }

    /// <summary>
    /// Unlike its siblings this has no lazy default, so it returns whatever currentDirectory holds,
    /// possibly null.
    /// </summary>
    public PhysicalDirectory CurrentDirectory
    { get => currentDirectory;
	}

	public PhysicalDirectory LogFolderPath
	{ get
		=> logFolderPath ??= ResolveDirectory( () => new PhysicalDirectory(FsPath.JoinStringPart(UserDataDirectory.EntryValue, Strings.Lookup("")), true)
			, ref logFolderPathOverride, Strings.Lookup(""), Strings.Lookup(""), Strings.Lookup(""), "" );
		// A null value is ignored. A missing folder is created along with its parents, and if it
		// still does not exist the previous value stays.
		protected internal set
		{ if( value == null )
				return;
			if( !value!.Exists )
				value.EnsureCreated(null, FeatureFlags.DirectoryDefaults, false, FeatureFlags2.CreateParents);
			if( !value!.Exists )
				return;
			logFolderPath = value;
			// Also points LogPaths at the new folder; setting only the field would leave LogPaths
			// on the old location.
			LogPaths.LogDirectory = FsPath.FromDirectoryPath(value);
		}
	}
	
	[Config(nameof(CurrentDirectory)
		, "<Pending>", "<Pending>")]
	[JsonPropertyName(nameof(LogFolderPath))]
	public string LogFolderPathOverride
	{ get => logFolderPathOverride;
		// Only takes effect if LogFolderPath has not been read yet, because the cached field
		// short-circuits ResolveDirectory afterwards.
		set => logFolderPathOverride = value;
	}

	public virtual PhysicalDirectory WorkingDirectory
	{ get => workingDirectory ??= ResolveDirectory( () =>
			{
				// When a temp directory is available the default becomes temp/vendor/product;
				// otherwise it is the process's current directory.
				bool useAppRoot	= PhysicalDirectory.TryGetTempDirectory( out string dir );
				var path		= useAppRoot
					? FsPath.JoinStringPart( FsPath.JoinStringPart( FsPath.FromString( dir ), VendorFolderName ), ProductFolderName )
					: FsPath.FromString( Directory.GetCurrentDirectory() );

				return new PhysicalDirectory( path, true );
			}
			, ref workingDirectoryOverride, Strings.Lookup(""), Strings.Lookup(""), Strings.Lookup(""), ""
		);

		// A null or nonexistent directory is silently ignored, and unlike LogFolderPath nothing is
		// created.
		protected internal set
		{ if( value == null || !value.Exists )
					return;
			workingDirectory = value;
		}
	}

	[Config(nameof(CurrentDirectory)
		, "<Pending>", "<Pending>")]
	[JsonPropertyName(nameof(WorkingDirectory))]
	public string WorkingDirectoryOverride
	{ get => workingDirectoryOverride;
		set => workingDirectoryOverride = value;
	}

	public virtual PhysicalDirectory ConfigDirectory
	{ get
		=> configDirectory ??= ResolveDirectory(() => new PhysicalDirectory(FsPath.JoinStringPart(UserDataDirectory.EntryValue, Strings.Lookup("")), true)
			, ref configDirectoryOverride, Strings.Lookup(""), Strings.Lookup(""), Strings.Lookup(""), "");
	}

	[Config(nameof(CurrentDirectory)
		, "<Pending>", "<Pending>")]
	[JsonPropertyName(nameof(ConfigDirectory))]
	public string ConfigDirectoryOverride
	{ get => configDirectoryOverride;
		set => configDirectoryOverride = value;
	}

	/// <summary>
	/// With UsesLocalSettings the default is a per-user folder under BaseDirectory that ends in
	/// Environment.UserName; otherwise it is vendor/product under LocalApplicationData.
	/// </summary>
	public virtual PhysicalDirectory UserDataDirectory
	{ get
		=> userDataDirectory ??= ResolveDirectory
			( () => new PhysicalDirectory( UsesLocalSettings
				? FsPath.JoinStringPart( FsPath.JoinStringPart( FsPath.JoinStringPart( BaseDirectory.EntryValue, Strings.Lookup("")), Strings.Lookup("")), Environment.UserName)
				: FsPath.JoinStringPart( FsPath.JoinStringPart( FsPath.FromSpecialFolder( Environment.SpecialFolder.LocalApplicationData), VendorFolderName), ProductFolderName ), true )
			, ref userDataDirectoryOverride, Strings.Lookup(""), Strings.Lookup(""), Strings.Lookup(""), ""
			);
	}
	[Config(nameof(CurrentDirectory)
		, "<Pending>", "<Pending>")]
	[JsonPropertyName(nameof(UserDataDirectory))]
	public string UserDataDirectoryOverride
	{ get => userDataDirectoryOverride;
	set => userDataDirectoryOverride = value;
	}

	public virtual PhysicalDirectory ApplicationDataDirectory
	{ get
		=> applicationDataDirectory ??= ResolveDirectory
			( () => new PhysicalDirectory( UsesLocalSettings
				? FsPath.JoinStringPart( FsPath.JoinStringPart( FsPath.JoinStringPart( BaseDirectory.EntryValue, Strings.Lookup("") ), Strings.Lookup("")), Environment.UserName)
				: FsPath.JoinStringPart( FsPath.JoinStringPart( FsPath.FromSpecialFolder( Environment.SpecialFolder.ApplicationData ), VendorFolderName ), ProductFolderName ), true )
			, ref applicationDataDirectoryOverride, Strings.Lookup(""), Strings.Lookup(""), Strings.Lookup(""), ""
			);
	}
	[Config(nameof(CurrentDirectory)
		, "<Pending>", "<Pending>")]
	[JsonPropertyName(nameof(ApplicationDataDirectory))]
	public string ApplicationDataDirectoryOverride
	{ get => applicationDataDirectoryOverride;
		set => applicationDataDirectoryOverride = value;
	}

	/// <summary>
	/// Has no user-name segment, so every user shares it; the non-local default sits under
	/// CommonApplicationData.
	/// </summary>
	public virtual PhysicalDirectory LocalDataDirectory
	{ get
		=> localDataDirectory ??= ResolveDirectory
			( () => new PhysicalDirectory( UsesLocalSettings
				? FsPath.JoinStringPart( FsPath.JoinStringPart( BaseDirectory.EntryValue, Strings.Lookup("") ), Strings.Lookup(""))
				: FsPath.JoinStringPart( FsPath.JoinStringPart( FsPath.FromSpecialFolder( Environment.SpecialFolder.CommonApplicationData ), VendorFolderName ), ProductFolderName ), true )
			, ref localDataDirectoryOverride, Strings.Lookup(""), Strings.Lookup(""), Strings.Lookup(""), ""
			);
	}
	#endregion
}
