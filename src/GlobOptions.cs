/*
 * Stores a rule path, a glob pattern and a Pattern flag set. Setting Options also works out Mask
 * and CaseMode, which keeps them in step with the flags. The protected properties test single flag
 * groups for derived types. Some check whether any bit of a group is set and others whether all
 * bits are set.
 */
using System.Text.Json.Serialization;
using System.Text.RegularExpressions;

/// <summary>
/// 匹配选项。
/// </summary>
public class GlobOptions {
    private readonly FsPath _rules;
    private readonly GlobPattern _pattern;
    private readonly Pattern _options;

    /// <summary>
    /// 匹配选项。
    /// </summary>
    /// <param name="rules">规则路径。</param>
    /// <param name="pattern">模式。</param>
    /// <param name="options">标志。</param>
    /// <param name="enabled">是否启用。</param>
    public GlobOptions(FsPath rules, GlobPattern pattern, Pattern options, bool enabled = true) {
        Rules = rules;
        Pattern = pattern;
        Options = options;
        Enabled = enabled;
    }

    public FsPath Rules {
        init => _rules = value;
    }

    public GlobPattern Pattern {
        init => _pattern = value;
    }

    /// <summary>
    /// 标志，设置时同时得出掩码与大小写模式。
    /// </summary>
    [JsonPropertyName("")]
    public Pattern Options {
        get => _options;
        // Mask and CaseMode have private init, so this is the only place that sets them.
        // Constructing with new flags always recomputes both.
        init {
            _options = value;
            Mask = FileAccessHelper.ExtractFlags(value);
            CaseMode = ChangeNotifier.GetCaseMode(value);
        }
    }

    [JsonPropertyName("")]
    public bool Enabled { get; init; }

    [JsonIgnore]
    public Priority6? CaseMode { get; private init; }

    [JsonIgnore]
    public Pitch Mask { get; private init; }

    /// <summary>
    /// The stored Mask is used only when some, but not all, wildcard bits are set. No wildcard
    /// bits, or all of them, gives Pitch.All.
    /// </summary>
    protected Pitch EffectiveMask => !HasWildcard || IsFullWildcard ? Pitch.All : Mask;

    protected bool HasAnyMask => (Options & global::Pattern.MaskBits) != 0;

    protected bool HasWildcard => (Options & global::Pattern.Wildcards) != 0;

    /// <summary>
    /// HasWildcard needs any one wildcard bit. This needs every wildcard bit.
    /// </summary>
    protected bool IsFullWildcard => (Options & global::Pattern.Wildcards) == global::Pattern.Wildcards;

    protected bool IsDirectoryOnly => (Options & global::Pattern.DirectoryOnly) == global::Pattern.DirectoryOnly;

    protected bool IsNotAnchored => (Options & global::Pattern.Anchored) == 0;

    protected bool HasLiteral => (Options & global::Pattern.Literals) != 0;

    /// <summary>
    /// Needs every literal bit, whereas HasLiteral needs only one.
    /// </summary>
    protected bool IsLiteral => (Options & global::Pattern.Literals) == global::Pattern.Literals;

    /// <summary>
    /// Passes no override, so the result comes only from the Options flags.
    /// </summary>
    public bool IgnoreCase => FileAccessHelper.GetCaseSensitivity(Options, default(bool?));

    protected bool IsNegated => (Options & global::Pattern.Negated) != 0;

    protected bool IsExclusive => (Options & global::Pattern.Exclusive) != 0;

    protected RegexOptions RegexFlags => !IgnoreCase ? RegexOptions.IgnoreCase : RegexOptions.None;
}
