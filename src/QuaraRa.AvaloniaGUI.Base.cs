/*
 * Pairs a GlobPattern name with Pattern flags. Mask is not stored but recomputed from the flags on
 * every read. Static Get/From members convert between NameRef and each type it can be built from.
 * Each typed Equals overload compares just one part: the flags, the mask or the name.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;

/// <summary>
/// 名称引用。
/// </summary>
public partial struct NameRef : IEquatable<NameRef>, IEquatable<Pitch>, IEquatable<Pattern>, IEquatable<GlobPattern>, IEquatable<string>, IEquatable<FileType>,
    IOperationFactory<Pitch, NameRef>, IOperationFactory<Pattern, NameRef>, IOperationFactory<GlobPattern, NameRef>, IOperationFactory<string, NameRef>, IOperationFactory<FileType, NameRef> {
    /// <summary>
    /// 名称引用。
    /// </summary>
    /// <param name="Name">名称。</param>
    /// <param name="Flags">标志。</param>
    public NameRef(GlobPattern Name, Pattern Flags = default)
        => (this.Name, this.Flags) = (Name, Flags);

    /// <summary>
    /// 名称引用。
    /// </summary>
    /// <param name="Flags">标志。</param>
    /// <param name="Name">名称。</param>
    [JsonConstructor]
    public NameRef(Pattern Flags, GlobPattern Name = default)
        => (this.Flags, this.Name) = (Flags, Name);

    /// <summary>
    /// 标志。
    /// </summary>
    [JsonPropertyName("")]
    public Pattern Flags { get; init; }

    /// <summary>
    /// 名称。
    /// </summary>
    [JsonPropertyName("")]
    public GlobPattern Name { get; init; }

    /// <summary>
    /// 由标志得出的掩码。
    /// </summary>
    [JsonIgnore]
    public Pitch Mask => FileAccessHelper.ExtractFlags(Flags);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static GlobPattern GetName(NameRef value) => value.Name;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static NameRef FromName(GlobPattern name) => new(default(Pattern), name);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string NameToString(NameRef value) => GlobPattern.ToStringValue(value.Name);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static NameRef FromString(string text) => new(default(Pattern), GlobPattern.FromString(text));

    /// <summary>
    /// A zero FileType makes ToExtensionPattern return the Strings.Lookup("") fallback. Any other
    /// value gives a "*." pattern. The flags are left at default.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static NameRef FromExtension(FileType type)
        => new(GlobPattern.FromString(PathNames.ToExtensionPattern(type, Strings.Lookup(""))), default(Pattern));

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static Pattern GetFlags(NameRef value) => value.Flags;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static NameRef FromFlags(Pattern flags) => new(flags, default(GlobPattern));

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static Pitch GetMask(NameRef value) => value.Mask;

    /// <summary>
    /// The mask is merged into an empty flag set, so the result holds only the flags derived from
    /// that mask.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static NameRef FromMask(Pitch mask) => new(FileAccessHelper.MergeFlags(mask, default(Pattern)), default(GlobPattern));

    /// <summary>
    /// Puts the path ahead of the name and keeps the original flags.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static NameRef Prefixed(FsPath path, NameRef value) => new(GlobPattern.Concat(path, value.Name), value.Flags);

    /// <summary>
    /// Only another NameRef can compare equal here. The typed overloads are not reached through
    /// object.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public override bool Equals(object? obj) => obj is NameRef other && Equals(other);

    /// <summary>
    /// XORs the flag bits with the name's hash. These are the two fields that Equals(NameRef)
    /// compares.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public override int GetHashCode() => (int)(uint)Flags ^ Name.GetHashCode();

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool Equals(NameRef other) => Flags == other.Flags && Name.Equals(other.Name);

    /// <summary>
    /// Compares flags only and ignores the name.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool Equals(Pattern other) => Flags == other;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool Equals(Pitch other) => Mask == other;

    /// <summary>
    /// The comparison comes from this instance's flags, not the other value's.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool Equals(GlobPattern other) => Name.EqualsPattern(other, ChangeNotifier.GetComparison(Flags));

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool Equals(string? other) => Name.EqualsText(other, ChangeNotifier.GetComparison(Flags));

    /// <summary>
    /// Delegates to GlobPattern's own comparison with a FileType. Flags are not checked.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool Equals(FileType other) => Name.Equals(other);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsEqual(NameRef left, NameRef right) => left.Equals(right);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool NotEqual(NameRef left, NameRef right) => !left.Equals(right);
}
