/// <summary>Represents a directory on the physical file system.</summary>
public partial class PhysicalDirectory : FileSystemEntry, IMultiCapable, IKeyed4, IEntryMetadata, IEntryEquality, IKeyed2<FsPath, PlaceholderSpan>, IEmitter<string>, INamedKey, IDefaultable2, IAttributesSource, IRenderable, IOptionalRange, ITimestamped2, IReadinessCheck, EntryStore, IComposable, System.Collections.IEnumerable, IFileEntry, ITimestampedEntry, IMoment, IStamped, ITimestamped, IDateSource, ILinkableEntry, System.Collections.Generic.IEnumerable<Microsoft.Extensions.FileProviders.IFileInfo>, IBuilderChecker
{
    /// <summary>
    /// Explicit static interface implementations, reached through IRenderable or IAttributesSource
    /// rather than as PhysicalDirectory members; both modifier defaults are ModifierKind.All.
    /// </summary>
    static ModifierKind IRenderable.DefaultKindA => ModifierKind.All;

    static ModifierKind IRenderable.DefaultKindB => ModifierKind.All;

    /// <summary>
    /// A seven-flag default mask for directories, narrower than EntryInfo.DefaultAttributes: it
    /// omits Directory, ReparsePoint, Compressed, Encrypted and five other flags that EntryInfo
    /// includes.
    /// </summary>
    static System.IO.FileAttributes IAttributesSource.DefaultAttributes =>
        System.IO.FileAttributes.NotContentIndexed | System.IO.FileAttributes.Temporary | System.IO.FileAttributes.Normal |
        System.IO.FileAttributes.Archive | System.IO.FileAttributes.System | System.IO.FileAttributes.Hidden | System.IO.FileAttributes.ReadOnly;

#region Constructors

    /// <summary>Initializes a new instance of the PhysicalDirectory class.</summary>
    /// <param name="path">The directory path.</param>
    public PhysicalDirectory( string path ) : this( path, false ) { }

    /// <summary>Initializes a new instance of the PhysicalDirectory class.</summary>
    /// <param name="path">The directory path.</param>
    /// <param name="check">The flag passed on to the path-based constructor.</param>
    public PhysicalDirectory( string path, bool check ) : this( FsPath.FromString( path ), check ) { }

#endregion Constructors

    /// <summary>
    /// Null whenever the cached CurrentInfo is not a DirectoryInfo, so callers such as CopyTo
    /// cannot assume a value here.
    /// </summary>
    public System.IO.DirectoryInfo? SystemDirectoryInfo => CurrentInfo as System.IO.DirectoryInfo;

    /// <summary>Gets the number of subdirectories.</summary>
    /// <value>The number of subdirectories.</value>
    private int SubdirectoryCount => System.Linq.Enumerable.Count( System.IO.Directory.EnumerateDirectories( FsPath.ToRawString( FullPath ), "*", topLevelOptions ) );

    /// <summary>
    /// Because &amp;&amp; binds tighter than ||, this reads as: the link cannot be followed, or
    /// else there are no files and no subdirectories at the top level. A directory whose link
    /// cannot be followed counts as empty without touching the disk.
    /// </summary>
    public bool IsEmpty => !CanFollowLink
        || CoreUtilities.IsNullOrEmpty( System.IO.Directory.EnumerateFiles( FsPath.ToRawString( FullPath ), "*", System.IO.SearchOption.TopDirectoryOnly ) )
        && CoreUtilities.IsNullOrEmpty( System.IO.Directory.EnumerateDirectories( FsPath.ToRawString( FullPath ), "*", System.IO.SearchOption.TopDirectoryOnly ) );

    /// <summary>
    /// Computed once and cached. The assignment to isSymbolicLinkChecked evaluates to true, so the
    /// second operand runs only on the first call. The result is true only on Windows, for an
    /// existing entry with the ReparsePoint attribute whose reparse status code reads successfully
    /// and equals LinkInfo.MountPoint; on other platforms it is always false.
    /// </summary>
    public bool IsSymbolicLink => isSymbolicLinkChecked ? isSymbolicLink : ( isSymbolicLinkChecked = true ) && ( isSymbolicLink = PlatformInfo.IsWindows && Exists && this.EntryInfo.Attributes.HasFlag( System.IO.FileAttributes.ReparsePoint ) && ReparsePoints.TryReadStatusCode( FullPath, out var code, false ) && code == LinkInfo.MountPoint );

    protected override string? ResolveLinkTarget(System.Nullable<bool> exists = default)
    {
        // A supplied exists value replaces the Exists probe, so a caller that already knows the
        // answer avoids a second disk check; a missing entry has no target.
        if ( !( exists ?? this.Exists ) ) return null;

        // On platforms other than Windows, the target comes straight from EntryInfo.LinkTarget
        // with no attribute check.
        if ( !PlatformInfo.IsWindows ) return this.EntryInfo.LinkTarget;

        // On Windows only reparse points are read; any other directory reports no link.
        if ( !this.EntryInfo.Attributes.HasFlag( System.IO.FileAttributes.ReparsePoint ) ) return null;

        // Reads the reparse data first and falls back to EntryInfo.LinkTarget when that read
        // yields null.
        return ReparsePoints.ReadLinkTarget( FullPath, false ) ?? this.EntryInfo.LinkTarget;
    }

    /// <summary>
    /// The resolved parent is cached in the parent field, so follow only affects the first call;
    /// later calls return the cached instance whatever follow is.
    /// </summary>
    protected internal override PhysicalDirectory GetParent(System.Nullable<bool> follow = default) => parent ??= this.ResolveParent<PhysicalDirectory, System.IO.DirectoryInfo>( follow );

    /// <summary>
    /// Copies only this directory level, not its contents: it creates the target folder, or a link
    /// when the source is a link, and can apply metadata; CopyTreeCore copies files and
    /// subdirectories.
    /// </summary>
    public PhysicalDirectory CopyTo(FsPath target, Gate<FsPath, FsPath> overwriteGate = default, FeatureFlags2 options = FeatureFlags2.Move | FeatureFlags2.OuterContent | FeatureFlags2.SafeMove, FeatureFlags metadata = default, Window2 linkMode = Window2.ResolveTarget)
    {
        // With SafeMove, a missing source throws before anything is written.
        if ( options.HasFlag( FeatureFlags2.SafeMove ) && !Exists ) throw FileAccessHelper.CreateDirectoryNotFound( this, false );

        // Any metadata flag inside this fixed mask is rejected with NotSupportedException before
        // any directory is created.
        if ( ( metadata & ( FeatureFlags )7696581394432UL ) != 0 ) throw new System.NotSupportedException( );

        // Any nonzero metadata flag means metadata must be applied to the result at the end.
        var copyMetadata = metadata != default;

        // With Move, the target's parent directory is ensured before anything is created under it.
        if ( options.HasFlag( FeatureFlags2.Move ) )
            target.ParentPath.EnsureDirectory( );

        // Under SafeMove, a file already at the target path is an error rather than something to
        // replace.
        if ( options.HasFlag( FeatureFlags2.SafeMove ) && target.IsExistingFile )       throw new AccessException( AccessException.ErrorCode.StructureNotSupported, target, "" );

        // An existing target directory is only reused when the overwrite gate, given the source
        // and target paths, allows it.
        var targetExists = target.IsExistingDirectory;
        if ( targetExists && !overwriteGate.Evaluate( FullPath, target ) ) throw new AccessException
            ( AccessException.ErrorCode.ExternalOverwrite, target, "" );
        // Resolved with exists forced to true, so ResolveLinkTarget skips its own Exists probe;
        // null means this directory is not a link.
        var linkTarget = GetLinkTarget( ( bool? )true );
        System.IO.DirectoryInfo? source = SystemDirectoryInfo;
        // The target folder is created only when it is missing and the source is not about to be
        // recreated as a link; in CreateLink mode on a link source, the new link itself becomes
        // the target.
        var createTarget = !targetExists && ( linkTarget == null || linkMode != Window2.CreateLink );
        // Directory.CreateDirectory does nothing when the folder already exists, which covers a
        // folder that appears between the existence check and this call.
        var result = FromUPathUnchecked( target );         if ( createTarget ) System.IO.Directory.CreateDirectory( FsPath.ToRawString( target ) );        // *might* exist !

        if ( linkTarget != null )
        {
            // CopyTarget copies a plain folder, but the metadata is then read from the link's
            // target instead of from the link.
            if ( linkMode == Window2.CopyTarget )
            {
                // Path.Combine returns linkTarget unchanged when it is rooted, so only a relative
                // target is resolved against Location.
                if ( copyMetadata ) source = new( System.IO.Path.Combine( FsPath.ToRawString( Location ), linkTarget ) );            // reverse the link-direction; a relative target is relative to the link's folder
            }
            else if ( linkMode == Window2.CreateLink )
            {
                // A mount point, as detected by IsSymbolicLink, is recreated through
                // ReparsePoints, and result is rebuilt so that it refers to the new entry.
                if ( IsSymbolicLink )
                {
                    ReparsePoints.TryCreateDirectory( target, linkTarget, true, false, true );
                    result = FromUPathUnchecked( target );
                }
                else
                {
                   var linkPath = new FsPath( linkTarget );// be aware of relative link
                   // With MakeOSRelativeLink, the link text is rebased via RebaseOnto, from this
                   // entry's path onto the target, before the link is created.
                   if ( options.HasFlag( FeatureFlags2.MakeOSRelativeLink ) ) linkPath = linkPath.RebaseOnto( this.EntryValue, target, true, null );
                   // Directory.CreateSymbolicLink returns the new link's info, which is a
                   // DirectoryInfo for a directory link; result wraps that info.
                   result = FromDirectoryInfoOrNull( ( System.IO.DirectoryInfo )System.IO.Directory.CreateSymbolicLink( FsPath.ToRawString( target ), FsPath.ToRawString( linkPath ) ) );
                }
            }
            else if ( copyMetadata )
                source = System.IO.Directory.ResolveLinkTarget( FsPath.ToRawString( FullPath ), true ) as System.IO.DirectoryInfo ?? throw new AccessException( AccessException.ErrorCode.InvalidOperation, FullPath, "" );        // restore the file-link

            // When the metadata comes from a link's target, that target must exist. CreateLink is
            // exempt because in that branch source stays as this directory's own info.
            if ( copyMetadata && linkMode != Window2.CreateLink && !source!.Exists )
                throw new System.IO.DirectoryNotFoundException( source.FullName );
        }

        // Metadata is applied last, once the target or link exists, and the caller's options are
        // passed on to ChangeNotifier.ApplyMetadata.
        if ( copyMetadata )
            ChangeNotifier.ApplyMetadata( new EntryInfo( source! ), result, metadata, options );
        return result;
    }

    /// <summary>
    /// An empty name returns this unchanged, and under SafeMove an invalid file name throws before
    /// any move. The new path is the name joined onto Location, the folder that holds this
    /// directory, and MoveTo gets the same options.
    /// </summary>
    public PhysicalDirectory Rename(string? name, FeatureFlags2 options = FeatureFlags2.SafeMove) =>
        StringExtensions.IsEmpty(name)
            ? this
            : ( options.HasFlag( FeatureFlags2.SafeMove ) && !FileName.IsValid( StringSegment.From( name ), false ) ) ? throw new AccessException( AccessException.ErrorCode.InvalidDataIdentifier, default, "" ) : MoveTo(
                FsPath.JoinStringPart( Location, name ), options );

    public PhysicalDirectory MoveTo( FsPath target, FeatureFlags2 options = FeatureFlags2.SafeMove)
    {
        // A root directory has no parent and cannot be moved.
        if ( ParentDirectory == null ) throw new AccessException( AccessException.ErrorCode.RootReached, FullPath, "" );

        // Without SafeMove, none of these checks run and Directory.Move alone decides what an
        // existing target means.
        if ( options.HasFlag( FeatureFlags2.SafeMove ) )
        {
            if ( target.IsExistingFile ) throw new AccessException
                ( AccessException.ErrorCode.StructureNotSupported, target, "" );

            if ( target.IsExistingDirectory )
            {
                if ( !options.HasFlag( FeatureFlags2.Overwrite ) )
                    throw new AccessException( AccessException.ErrorCode.ExternalOverwrite, target, "" );
                // With Overwrite, an existing target is deleted first with only DirectoryOnly set.
                // Because PermitNonEmptyDelete is absent, Delete uses the non-recursive overload,
                // so only an empty target can be cleared this way.
                FromUPathUnchecked( target ).Delete( FeatureFlags2.DirectoryOnly );
            }
        }

        System.IO.Directory.Move( FsPath.ToRawString( FullPath ), FsPath.ToRawString( target ) );

        // Returns a new instance for the target; this instance still holds the old path.
        return FromUPathUnchecked( target );
    }

    /// <summary>
    /// Overwrite is removed from options and turned into a fixed gate that gives the same answer
    /// for every path pair, so the recursive copy decides overwriting only through that gate.
    /// </summary>
    public PhysicalDirectory CopyTree( FsPath target, string? pattern = null, FeatureFlags2 options = FeatureFlags2.FollowDirs | FeatureFlags2.SafeMove, FeatureFlags metadata = (FeatureFlags)133144182775UL, Window2 linkMode = Window2.CreateLink)
    => CopyTreeCore( this, target, pattern, FlagHelper.ClearFlag( options, FeatureFlags2.Overwrite ),
        Gate<FsPath, FsPath>.FromBool( options.HasFlag( FeatureFlags2.Overwrite ) ), metadata, linkMode );

    public override bool Delete(FeatureFlags2 options = default)
    {
        try
        {
            // Only a false result from TryClearReadOnly stops the delete, which then returns false
            // without throwing.
            var cleared = TryClearReadOnly( this.EntryValue.RawPath, options );
            if ( cleared == false ) return false;

            // A recursive delete needs PermitNonEmptyDelete and, on Windows, a directory that is
            // not a reparse point, or elsewhere one for which IsUsable is false. In all other
            // cases the non-recursive overload is used, and it fails on a non-empty directory.
            var recursive = options.HasFlag( FeatureFlags2.PermitNonEmptyDelete ) && ( PlatformInfo.IsWindows ? !IsReparsePoint : !IsUsable );
            if ( recursive )  System.IO.Directory.Delete( FsPath.ToRawString( FullPath ), recursive );
            else    System.IO.Directory.Delete( FsPath.ToRawString( FullPath ) );
            return true;
        }
        catch when( options.HasFlag( FeatureFlags2.SmartIgnoreErrors ) )
        {
            // Errors are swallowed and reported as false only when SmartIgnoreErrors is set;
            // otherwise they propagate.
            return false;
        }
    }

    public PhysicalDirectory EnsureCreated(EntryStore? store = null, FeatureFlags metadata = (FeatureFlags)30064780199UL, bool propagateAll = false, FeatureFlags2 options = default)
    {
        try
        {
            // Exists is read once, before creation, so the later steps know whether this call is
            // the one creating the folder.
            var existed =           Exists;
            // Only flags inside this fixed mask take part; any other flags the caller passed are
            // dropped.
            metadata &= (FeatureFlags)30064780199UL;
            // Propagating metadata needs a store whose Key3 matches this directory's name under
            // FsPath.NameComparison; otherwise the folder is only created if missing.
            if ( store != null && metadata != 0 && string.Equals( Name, store.Key3, FsPath.NameComparison ) )
            {
                var missingLevels = 0;
                if ( !existed )
                {
                    if ( !propagateAll )
                    {
                        var path = FullPath.RawPath;
                        // Counts how many levels upward from FullPath are missing, stopping at the
                        // first existing ancestor or at an empty path. For example, if /a exists
                        // but /a/b and /a/b/c do not, ensuring /a/b/c gives missingLevels 2.
                        while ( StringExtensions.HasValue( path ) && !System.IO.Directory.Exists( path ) )
                        {
                            missingLevels++;
                            path = System.IO.Path.GetDirectoryName( path );
                        }
                    }
                    // CreateDirectory builds all missing levels at once, and its result replaces
                    // the cached info.
                    CachedSystemInfo = System.IO.Directory.CreateDirectory( FsPath.ToRawString( FullPath ) );
                }

                // Metadata goes only to the levels just created, unless propagateAll asks for
                // every matching level; a folder that already existed gets no metadata without
                // propagateAll.
                if ( propagateAll || missingLevels > 0 )
                {
                    var entry = store;
                    var directory = this;
                    var level = 0;
                    // Walks the store chain through Context and the directories through
                    // ParentDirectory in step. It stops at the first name mismatch, at the end of
                    // either chain, or, without propagateAll, after missingLevels steps.
                    for ( ; entry != null && directory != null && ( propagateAll || level < missingLevels ) &&
                        string.Equals( entry.Key3, directory.Name, FsPath.NameComparison ); entry = entry.Context, directory = directory.ParentDirectory )
                        ChangeNotifier.ApplyMetadata( entry, directory, metadata, level++ >= missingLevels ? FeatureFlags2.OuterContent : default );        // outer content beyond the created levels
                }
            }
            else if ( !existed )
                CachedSystemInfo = System.IO.Directory.CreateDirectory( FsPath.ToRawString( FullPath ) );
        }

        catch when( options.HasFlag( FeatureFlags2.SmartIgnoreErrors ) ) { }

        // Returns this instance even when a swallowed error left the folder uncreated.
        return this;
    }

    public static PhysicalDirectory CopyTreeCore(PhysicalDirectory source, FsPath target, string? pattern = null, FeatureFlags2 options = FeatureFlags2.FollowDirs | FeatureFlags2.SafeMove, Gate<FsPath, FsPath> overwriteGate = default(Gate<FsPath, FsPath>), FeatureFlags metadata = (FeatureFlags)133144182775UL, Window2 linkMode = Window2.CreateLink)
    {
        // SafeMove requires an existing source and forbids a file at the target path.
        if ( options.HasFlag( FeatureFlags2.SafeMove ) )
        {
            if ( !source.Exists ) throw FileAccessHelper.CreateDirectoryNotFound( source, false );
            if ( target.IsExistingFile ) throw new AccessException
                ( AccessException.ErrorCode.StructureNotSupported, target, "" );
        }

        var result = FromUPathUnchecked( target );
        // With SafeMove, an existing target folder is an error unless the gate allows copying the
        // source onto it.
        if ( options.HasFlag( FeatureFlags2.SafeMove ) && !overwriteGate.Evaluate( source.EntryValue, target ) && result.Exists )
            throw new AccessException
                ( AccessException.ErrorCode.ExternalOverwrite, target, "" );

        // Only MakeOSRelativeLink and SafeMove are forwarded, so this level is copied without Move
        // or OuterContent; the files below are copied into result, not into CopyTo's return value.
        source.CopyTo( target, overwriteGate, options & ( FeatureFlags2.MakeOSRelativeLink | FeatureFlags2.SafeMove ), metadata, linkMode ); // copy the folder on the current level

        // Now copy the files of this folder
        foreach ( var file in System.Linq.Enumerable.Select<string, FileEntry>( EnumerateFilePaths( source.FullPath.RawPath, pattern, false ),
            id => new FileEntry( id ) ) )
            file.CopyToDirectory( result, overwriteGate, metadata, linkMode, default );

        // Now do the recursive stuff for each directory
        if ( options.HasFlag( FeatureFlags2.FollowDirs ) )
            foreach ( var subdirectory in source.Subdirectories )
            {
                // Each subdirectory target keeps the source subdirectory's name. The pattern
                // filters only files, never which subdirectories are visited.
                var subTarget = FsPath.JoinStringPart( result.EntryValue, subdirectory.Name );
                // In CreateLink mode, a subdirectory for which IsUsable is true is copied as a
                // single level through CopyTo with CreateLink instead of being descended into;
                // every other subdirectory recurses with the full options.
                if ( linkMode == Window2.CreateLink && subdirectory.IsUsable ) subdirectory.CopyTo( subTarget, overwriteGate, options & ( FeatureFlags2.MakeOSRelativeLink | FeatureFlags2.SafeMove ), metadata, Window2.CreateLink );
                else CopyTreeCore( subdirectory, subTarget, pattern, options, overwriteGate, metadata, linkMode );
            }

        // Returns the wrapper for the target path; when FollowDirs is off, only the top level and
        // its files were copied.
        return result;
    }

    public static bool DeleteDirectory( string path, FeatureFlags2 options = FeatureFlags2.OnlyIfExists)
    {
        // An empty path, or a missing one under OnlyIfExists, returns false without touching the
        // disk; without OnlyIfExists, a missing directory reaches Directory.Delete, which throws.
        if ( StringExtensions.IsEmpty( path ) || ( options.HasFlag( FeatureFlags2.OnlyIfExists ) && !System.IO.Directory.Exists( path ) ) )
            return false;
        var cleared = TryClearReadOnly( path, options );
        if ( cleared == false )
            return false;
        System.IO.Directory.Delete( path, options.HasFlag( FeatureFlags2.PermitNonEmptyDelete ) ); // non-empty delete when requested
        return true;
    }

    public static bool DirectoryExists(string path) => System.IO.Directory.Exists(path);

    /// <summary>
    /// A null pattern means every file. Setting recursive switches to SearchOption.AllDirectories,
    /// which does not use the EnumerationOptions built in the static constructor.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<string> EnumerateFilePaths( string path, string? pattern = null, bool recursive = false) =>
        System.IO.Directory.EnumerateFiles( path, pattern ?? "*", recursive ? System.IO.SearchOption.AllDirectories : System.IO.SearchOption.TopDirectoryOnly );

    public static System.Func<string> CurrentDirectoryProvider
    {
        get => currentDirectoryProvider;
        set
        {
            // Replacing the provider drops the cached temp directory and temp path, because
            // CreateTempPath reads this provider and TempPath would otherwise keep the old value.
            currentDirectoryProvider = value;
            TempDirectory = null;
            tempPath = null;
        }
    }

    /// <summary>Hook that supplies the path used by CurrentPath.</summary>
    public static System.Func<string?>? BaseDirectoryProvider => baseDirectoryProvider;

    /// <summary>
    /// Evaluated on every access: the base-directory hook wins when it returns a value, otherwise
    /// the process's current directory is used.
    /// </summary>
    public static FsPath CurrentPath => FsPath.FromString( BaseDirectoryProvider?.Invoke( ) ?? System.IO.Directory.GetCurrentDirectory( ) );

    /// <summary>
    /// Like CurrentPath, this builds a new entry from the hook or the current directory on every
    /// access.
    /// </summary>
    public static PhysicalDirectory CurrentDirectoryEntry => new( BaseDirectoryProvider?.Invoke( ) ?? System.IO.Directory.GetCurrentDirectory( ) );

    public static bool TryGetTempDirectory( out string? path)
    {
        try
        {
            var tempDirectory = System.IO.Path.GetTempPath();
            // GetTempPath ends with a directory separator, and dropping the last character removes
            // it, so /tmp/ becomes /tmp.
            path = tempDirectory.Substring(0,tempDirectory.Length-1);
            return true;
        }
        catch
        {
            // Any exception is reported as false with a null path.
            path = null;
            return false;
        }
    }

    public static FsPath CreateTempPath()
    {
        // A CurrentDirectoryProvider result takes priority over the system temp folder; only a
        // null result falls back.
        var path = CurrentDirectoryProvider?.Invoke();
        if ( path == null )
        {
            var tempDirectory = System.IO.Path.GetTempPath();
            // The same trailing-separator trim as TryGetTempDirectory, except that exceptions here
            // propagate.
            path = tempDirectory.Substring( 0, tempDirectory.Length - 1 );
        }
        return FsPath.FromString( path );
    }

    /// <summary>Gets the environment/system temporary folder path.</summary>
    /// <returns>The temporary path.</returns>
    public static FsPath TempPath => tempPath ??= CreateTempPath();

    /// <summary>Sets the cached temporary directory.</summary>
    private static PhysicalDirectory? TempDirectory
    {
        // Write-only; CurrentDirectoryProvider sets it to null to clear the cached directory.
        set => tempDirectory = value;
    }

    /// <summary>Gets the path of a special system folder.</summary>
    /// <param name="folder">The special folder.</param>
    /// <param name="path">[out] The path, or null when not available.</param>
    /// <param name="option">The folder option.</param>
    /// <returns>(<see langword="true" />) if a path was found.</returns>
    public static bool TryGetSpecialFolder( System.Environment.SpecialFolder folder, out string? path,
        System.Environment.SpecialFolderOption option = System.Environment.SpecialFolderOption.None)
    {
        path = null;
        // Exceptions from GetFolderPath are swallowed and an empty result becomes null, so both
        // cases return false.
        try { path = StringExtensions.NullIfEmpty( System.Environment.GetFolderPath( folder, option ) ); } catch {}
        return path != null;
    }

    /// <summary>Gets the child folder paths.</summary>
    /// <returns>The result of the operation.</returns>
    public System.Collections.Generic.IEnumerable<string> SubdirectoryPaths
    {
        get
        {
            // A link that cannot be followed yields no child paths instead of enumerating its
            // target.
            if (!CanFollowLink) return System.Array.Empty<string>();
            // topLevelOptions skips inaccessible entries and skips no attributes, so hidden and
            // system folders are included; the enumeration is lazy and runs only when iterated.
            return System.IO.Directory.EnumerateDirectories( FullPath.RawPath, "*", topLevelOptions );
        }
    }

    /// <summary>Yields  dir-items.</summary>
    /// <returns>The result of the operation.</returns>
    public System.Collections.Generic.IEnumerable<PhysicalDirectory> Subdirectories => System.Linq.Enumerable.Select( SubdirectoryPaths, c => new PhysicalDirectory( c ) );

    /// <summary>Gets the file paths.</summary>
    /// <returns>The result of the operation.</returns>
    public System.Collections.Generic.IEnumerable<string> FilePaths => !CanFollowLink ? System.Array.Empty<string>() : FilePathsCore;

    /// <summary>Gets the file paths.</summary>
    /// <returns>The result of the operation.</returns>
    private System.Collections.Generic.IEnumerable<string> FilePathsCore =>
            System.IO.Directory.EnumerateFiles( FullPath.RawPath, "*", topLevelOptions );

    /// <summary>Yields every child files.</summary>
    /// <returns>The result of the operation.</returns>
    public System.Collections.Generic.IEnumerable<FileEntry> Files => System.Linq.Enumerable.Select( FilePaths, p => new FileEntry( p ) );

    /// <summary>Searches the files of this directory.</summary>
    /// <param name="name">The name to match.</param>
    /// <param name="request">The expansion request.</param>
    /// <returns>An enumeration of the matching files.</returns>
    public System.Collections.Generic.IEnumerable<FileEntry> SearchFiles(NameRef name = default(NameRef), ExpandRequest<FileEntry>? request = null) => CatalogSource.Instance.EnumerateFiles( FullPath, name, request );

    /// <summary>Returns an enumerator that iterates through the items.</summary>
    /// <returns>The enumerator.</returns>
    public System.Collections.Generic.IEnumerator<PhysicalDirectory> GetEnumerator()
    {
        // Because this is an iterator, Exists is checked on the first MoveNext, not when
        // GetEnumerator is called.
        if ( !Exists ) yield break;
        // Unlike Subdirectories, this enumeration goes through CatalogSource.Instance rather than
        // calling System.IO directly.
        foreach ( var directory in CatalogSource.Instance.EnumerateDirectories( FullPath, default(NameRef), null ) )
            yield return directory;
    }

    /// <summary>Returns an enumerator that iterates through the items.</summary>
    /// <returns>The enumerator.</returns>
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => this.GetEnumerator();

    /// <summary>Returns an enumerator that iterates through the files.</summary>
    /// <returns>The enumerator.</returns>
    System.Collections.Generic.IEnumerator<FileEntry> System.Collections.Generic.IEnumerable<FileEntry>.GetEnumerator()
    {
        // The same deferred Exists check applies; files come from CatalogSource.Instance.
        if ( !Exists ) yield break;
        foreach ( var file in CatalogSource.Instance.EnumerateFiles( FullPath, default(NameRef), null ) )
            yield return file;
    }

    /// <summary>
    /// Subdirectories and Files are passed as factories, so neither is enumerated until
    /// EntryCombiner asks for it; a missing directory yields an empty array.
    /// </summary>
    System.Collections.Generic.IEnumerable<FileSystemEntry> ITreeNode<FileSystemEntry>.Children => this.Exists ? EntryCombiner.Combine<FileSystemEntry, PhysicalDirectory, FileEntry>( Level3.All, ( ) => this.Subdirectories, ( ) => this.Files ) : System.Array.Empty<FileSystemEntry>();

    /// <summary>
    /// Delegates to Children through the interface, so this enumeration always matches Children.
    /// </summary>
    System.Collections.Generic.IEnumerator<FileSystemEntry> System.Collections.Generic.IEnumerable<FileSystemEntry>.GetEnumerator() => ( ( ITreeNode<FileSystemEntry> )this ).Children.GetEnumerator();

    /// <summary>Returns an enumerator that iterates through the items.</summary>
    /// <returns>The enumerator.</returns>
    System.Collections.Generic.IEnumerator<Microsoft.Extensions.FileProviders.IFileInfo> System.Collections.Generic.IEnumerable<Microsoft.Extensions.FileProviders.IFileInfo>.GetEnumerator() => System.Linq.Enumerable.Cast<Microsoft.Extensions.FileProviders.IFileInfo>( ( System.Collections.IEnumerable )this ).GetEnumerator();

    /// <summary>
    /// The provider is rooted at this directory's raw full path, and PhysicalFileProvider requires
    /// that root to be absolute.
    /// </summary>
    public Microsoft.Extensions.FileProviders.PhysicalFileProvider CreateFileProvider(Microsoft.Extensions.FileProviders.Physical.ExclusionFilters filters = Microsoft.Extensions.FileProviders.Physical.ExclusionFilters.None) => new Microsoft.Extensions.FileProviders.PhysicalFileProvider(FsPath.ToRawString(this.FullPath),filters);

    /// <summary>
    /// Equality compares full paths with FsPath.AreEqual and needs the other object to be a
    /// PhysicalDirectory.
    /// </summary>
    public override bool Equals( object? obj)=> obj is PhysicalDirectory other && FsPath.AreEqual( other.FullPath, FullPath );

    /// <summary>Creates an instance from a string.</summary>
    /// <param name="path">The path.</param>
    /// <returns>The result of the conversion.</returns>
    public static PhysicalDirectory FromText(string path) => new(path);

    /// <summary>Creates an instance from a FsPath.</summary>
    /// <param name="path">The path.</param>
    /// <returns>The result of the conversion.</returns>
    public static PhysicalDirectory FromUPath(FsPath path) => new(path,false);

    /// <summary>Creates an instance from a System.IO.DirectoryInfo.</summary>
    /// <param name="info">The directory info.</param>
    /// <returns>The result of the conversion.</returns>
    public static PhysicalDirectory? FromDirectoryInfo( System.IO.DirectoryInfo? info) => info != null ? new(info,false) : null;

    /// <summary>Converts the input string into a instance of this class.</summary>
    /// <param name="input">The input.</param>
    /// <param name="provider">The format-provider.</param>
    /// <returns>A PhysicalDirectory.</returns>
    public static PhysicalDirectory Parse( string input, System.IFormatProvider? provider ) => new(input);

    /// <summary>Tries to convert the input string into a instance of this class.</summary>
    /// <param name="input">The input.</param>
    /// <param name="provider">The format-provider.</param>
    /// <param name="result">[out] The result.</param>
    /// <returns>(<see langword="true" />) if it succeeds, false if it fails.</returns>
    public static bool TryParse( string? input, System.IFormatProvider? provider, out PhysicalDirectory? result ) => ( result = new PhysicalDirectory( input! ) ) != null;

    /// <summary>Creates an instance from a string.</summary>
    /// <param name="path">The path.</param>
    /// <returns>The result of the conversion.</returns>
    public static PhysicalDirectory FromString(string path) => new PhysicalDirectory(path);

    /// <summary>Creates an instance from a FsPath.</summary>
    /// <param name="path">The path.</param>
    /// <returns>The result of the conversion.</returns>
    public static PhysicalDirectory FromUPathUnchecked( FsPath path) => new(path,false);

    /// <summary>Creates an instance from a System.IO.DirectoryInfo.</summary>
    /// <param name="info">The directory info.</param>
    /// <returns>The result of the conversion.</returns>
    public static PhysicalDirectory? FromDirectoryInfoOrNull(System.IO.DirectoryInfo? info) => info!=null ? new(info,false) : null;

    /// <summary>
    /// A null directory gives null; otherwise the result is the directory's ToString.
    /// </summary>
    public static string? ToPathString( PhysicalDirectory? directory) => directory?.ToString();

    /// <summary>
    /// Null when the directory is null or its cached info is not a DirectoryInfo.
    /// </summary>
    public static System.IO.DirectoryInfo? ToDirectoryInfo(PhysicalDirectory? directory) => directory?.SystemDirectoryInfo;

    /// <summary>
    /// The string converts implicitly to a span before the call, and a null string becomes an empty
    /// span.
    /// </summary>
    public static PhysicalDirectory? Join( PhysicalDirectory? directory, string? part) => JoinSpan( directory, part );

    public static PhysicalDirectory? Join( PhysicalDirectory? directory, FsPath part ) => JoinSpan( directory, part.AsSpan );

    /// <summary>
    /// A null directory gives null, and a part that FsPath.IsEmptyOrSeparator accepts returns the
    /// same instance; otherwise a new directory is built from the joined path without checking.
    /// </summary>
    public static PhysicalDirectory? JoinSpan( PhysicalDirectory? directory, System.ReadOnlySpan<char> part) => directory == null ? null : FsPath.IsEmptyOrSeparator( part, Priority7.All ) ? directory : new PhysicalDirectory( directory.EntryValue.JoinSpan( part, Level3.First, false ), false );

    /// <summary>
    /// A private wrapper that returns the public Subdirectories enumeration unchanged.
    /// </summary>
    private System.Collections.Generic.IEnumerable<PhysicalDirectory> GetSubdirectories() => Subdirectories;

    /// <summary>
    /// A private wrapper that returns the public Files enumeration unchanged.
    /// </summary>
    private System.Collections.Generic.IEnumerable<FileEntry> GetFiles() => Files;


    static PhysicalDirectory( )
    {
        // recursiveOptions descends at most 40 levels and skips inaccessible entries, while
        // AttributesToSkip 0 keeps the hidden and system entries that the EnumerationOptions
        // default would skip.
        recursiveOptions = new System.IO.EnumerationOptions
        {
            IgnoreInaccessible = true,
            MatchType = System.IO.MatchType.Simple,
            RecurseSubdirectories = true,
            MaxRecursionDepth = 40,
            AttributesToSkip = 0,
        };

        // topLevelOptions, used by SubdirectoryPaths, FilePathsCore and SubdirectoryCount, is the
        // non-recursive counterpart; the Simple match type treats only * and ? as wildcards.
        topLevelOptions = new System.IO.EnumerationOptions
        {
            IgnoreInaccessible = true,
            MatchType = System.IO.MatchType.Simple,
            RecurseSubdirectories = false,
            AttributesToSkip = 0,
        };

    }
}
