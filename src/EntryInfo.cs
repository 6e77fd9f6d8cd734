/// <summary>Holds the timestamps and attributes of a file-system entry.</summary>
public partial struct EntryInfo : IFileEntry, IAttributesSource, IRenderable, IOptionalRange, ITimestamped2, ITimestampedEntry, IMoment, IStamped, ITimestamped, IDateSource
{
    /// <summary>
    /// Expression-bodied, so each read returns ModifierKind.All afresh; DefaultKindB below holds
    /// the same value as a separate property.
    /// </summary>
    public static ModifierKind DefaultKindA => ModifierKind.All;

    /// <summary>
    /// Same value as DefaultKindA, but the two are independent properties, so changing one does not
    /// change the other.
    /// </summary>
    public static ModifierKind DefaultKindB => ModifierKind.All;

    /// <summary>
    /// Combines the sixteen FileAttributes flags listed here, including Directory and Normal, into
    /// one mask. It is wider than PhysicalDirectory's DefaultAttributes, which leaves out
    /// Directory, Device, SparseFile, ReparsePoint, Compressed, Offline, Encrypted, IntegrityStream
    /// and NoScrubData.
    /// </summary>
    public static System.IO.FileAttributes DefaultAttributes =>
        System.IO.FileAttributes.ReadOnly | System.IO.FileAttributes.Hidden | System.IO.FileAttributes.System |
        System.IO.FileAttributes.Directory | System.IO.FileAttributes.Archive | System.IO.FileAttributes.Device |
        System.IO.FileAttributes.Normal | System.IO.FileAttributes.Temporary | System.IO.FileAttributes.SparseFile |
        System.IO.FileAttributes.ReparsePoint | System.IO.FileAttributes.Compressed | System.IO.FileAttributes.Offline |
        System.IO.FileAttributes.NotContentIndexed | System.IO.FileAttributes.Encrypted | System.IO.FileAttributes.IntegrityStream |
        System.IO.FileAttributes.NoScrubData;

#region Constructors

    /// <summary>Initializes a new instance of the EntryInfo struct.</summary>
    /// <param name="info">The file-system info.</param>
    public EntryInfo( System.IO.FileSystemInfo info) : this( new( info ), info.Attributes ) { }

    /// <summary>Initializes a new instance of the EntryInfo struct.</summary>
    /// <param name="timestamps">The timestamps.</param>
    /// <param name="attributes">The file attributes.</param>
    public EntryInfo( FileTimestamps timestamps, System.IO.FileAttributes attributes = System.IO.FileAttributes.Normal )
    {
        // Both values are stored as given, without validation. When only timestamps are passed,
        // the attributes fall back to Normal, and the FromDateTime and FromDateTimeOffset
        // factories below rely on that.
        Metadata = timestamps;  Attributes = attributes;
    }
#endregion Constructors


    /// <summary>Gets or sets the timestamps.</summary>
    /// <value>The timestamps.</value>
    [System.Text.Json.Serialization.JsonPropertyName("")]
    public FileTimestamps Metadata { get; set; }

    /// <summary>Gets or sets the file attributes.</summary>
    /// <value>The file attributes.</value>
    [System.Text.Json.Serialization.JsonPropertyName("")]
    public System.IO.FileAttributes Attributes { get; set; }

    /// <summary>Gets or sets the creation time.</summary>
    /// <value>The creation time.</value>
    [System.Text.Json.Serialization.JsonPropertyName("")]  public System.DateTime CreationTime { get => Metadata.CreatedUtc; set => this.Metadata = Metadata with { CreatedUtc = value }; }

    /// <summary>Gets or sets the last access time.</summary>
    /// <value>The last access time.</value>
    [System.Text.Json.Serialization.JsonPropertyName("")]  public System.DateTime LastAccessTime { get => Metadata.AccessedUtcValue; set => this.Metadata = Metadata with { AccessedUtcValue = value }; }

    /// <summary>Gets or sets the last write time.</summary>
    /// <value>The last write time.</value>
    [System.Text.Json.Serialization.JsonPropertyName("")]  public System.DateTime LastWriteTime { get => Metadata.WrittenUtc; set => this.Metadata = Metadata with { WrittenUtc = value }; }


#region Equality

    /// <summary>
    /// Only a boxed EntryInfo can match; any other type, or null, yields false before the typed
    /// overload runs.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining )]
    public override bool Equals(object? obj)=> obj is EntryInfo other && this.Equals( other );

    /// <summary>
    /// Timestamps are compared through FileTimestamps.AreEqualTimestamps and attributes by exact
    /// flag value, so two entries that differ only by an Archive bit are unequal.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining )]
    public bool Equals(EntryInfo other) => FileTimestamps.AreEqualTimestamps( Metadata, other.Metadata ) && Attributes == other.Attributes;

    /// <summary>
    /// XORs the timestamp hash with the raw attribute bits; for example, Normal (128) flips bit 7
    /// of the timestamp hash.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    public override int GetHashCode()=>Metadata.GetHashCode()^(int)Attributes;
    /// <summary>
    /// Static form of Equals(EntryInfo); IsNotEqual below is its negation.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    public static bool IsEqual( EntryInfo left, EntryInfo right) => left.Equals(right);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    public static bool IsNotEqual(EntryInfo left, EntryInfo right) => !left.Equals(right);

#endregion Equality
    /// <summary>
    /// Builds the timestamps from one DateTime via FileTimestamps.FromDateTime and leaves the
    /// attributes at the constructor default, Normal.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    public static EntryInfo FromDateTime(System.DateTime time) => new(FileTimestamps.FromDateTime(time));
    /// <summary>
    /// Same as FromDateTime but takes a DateTimeOffset; the attributes are again Normal.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    public static EntryInfo FromDateTimeOffset(System.DateTimeOffset time) => new(FileTimestamps.FromDateTimeOffset(time));

    /// <summary>
    /// Item1 supplies the time and Item2 the attributes, so unlike FromDateTime the attribute value
    /// is kept as passed.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    public static EntryInfo FromTimeAndAttributes((System.DateTime,System.IO.FileAttributes) value) => new(FileTimestamps.FromDateTime(value.Item1),value.Item2);
    /// <summary>
    /// DateTimeOffset counterpart of FromTimeAndAttributes: Item1 goes through
    /// FileTimestamps.FromDateTimeOffset and Item2 becomes Attributes.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    public static EntryInfo FromOffsetAndAttributes((System.DateTimeOffset,System.IO.FileAttributes) value) => new(FileTimestamps.FromDateTimeOffset(value.Item1),value.Item2);

    /// <summary>
    /// The three times keep their tuple order when passed to FileTimestamps.FromTuple, which
    /// decides which timestamp each one becomes; Item4 becomes Attributes.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    public static EntryInfo FromTimesAndAttributes((System.DateTime,System.DateTime,System.DateTime,System.IO.FileAttributes) value) => new(FileTimestamps.FromTuple((value.Item1,value.Item2,value.Item3)),value.Item4);
    /// <summary>
    /// Offset counterpart of FromTimesAndAttributes, routed through FileTimestamps.FromOffsetTuple
    /// with Item4 as Attributes.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    public static EntryInfo FromOffsetTimesAndAttributes((System.DateTimeOffset,System.DateTimeOffset,System.DateTimeOffset,System.IO.FileAttributes) value) => new(FileTimestamps.FromOffsetTuple((value.Item1,value.Item2,value.Item3)),value.Item4);
}
