public abstract partial class PhysicalEntry : PathReference, IMultiCapable, IKeyed4, IEntryMetadata, IEntryEquality, IKeyed2<FsPath, PlaceholderSpan>, IEmitter<string>, INamedKey, IDefaultable2, IAttributesSource, IRenderable, IOptionalRange, ITimestamped2, IReadinessCheck
{
    /// <summary>
    /// The path is handed straight to PathReference.
    /// </summary>
    protected PhysicalEntry(FsPath path) : base( path ) { }

    /// <summary>
    /// Any IMultiCapable whose Key equals FullPath under FsPath.AreEqual counts as equal, so an
    /// entry of another type with the same path compares equal.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining )]
    public override bool Equals( object? obj) => obj is IMultiCapable other && FsPath.AreEqual( other.Key, FullPath );

    /// <summary>
    /// Compares only the full paths; the concrete types of left and right play no part.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining )]
    public static bool IsSamePath(PhysicalEntry left,PhysicalEntry right) => FsPath.AreEqual(left.FullPath,right.FullPath);

    [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining )]
    public static bool IsDifferentPath(PhysicalEntry left,PhysicalEntry right) => FsPath.AreNotEqual(left.FullPath,right.FullPath);




    #region Backend-Implementations as of Interfaces

    /// <summary>
    /// The interface's Store is EntryInfoBase.
    /// </summary>
    EntryStore IMultiCapable.Store=>EntryInfoBase;

    /// <summary>
    /// The range starts at CreationTime and ends at LastWriteTimeUtc; setting either end writes
    /// that timestamp.
    /// </summary>
    System.DateTime? IOptionalRange.OptionalStart { get=>CreationTime; set=>CreationTime=value; }

    System.DateTime? IOptionalRange.OptionalEnd { get=>LastWriteTimeUtc; set=>LastWriteTimeUtc=value; }

    /// <summary>
    /// Accessed reads and writes LastAccessTimeUtc.
    /// </summary>
    System.DateTime? IRenderable.Accessed { get=>LastAccessTimeUtc; set=>LastAccessTimeUtc=value; }

    /// <summary>
    /// Exposes Attributes as a nullable value and writes the assigned value back to Attributes.
    /// </summary>
    System.IO.FileAttributes? IAttributesSource.AttributesValue { get=>Attributes; set=>Attributes=value; }


    #endregion Backend-Implementations as of Interfaces


}
