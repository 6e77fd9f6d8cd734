/*
 * Turns template strings into FsPath values by replacing each angle-bracketed placeholder with
 * output from a named handler, next to the value types, enums and interfaces that surround it.
 * Template2.RenderTemplate finds the placeholders, splits each at its first pipe into a handler
 * name and a format, and looks the name up in the shared Formatters2.Handlers table. The handler
 * then appends to one StringBuilder. Handlers read time values from FormatArgs, whose Context
 * supplies start, end and access times and whose Value feeds AppendOrFallback. The fallback string
 * decides what a missing piece becomes: null throws TemplateFormatException, empty drops it, and
 * any other text is inserted in its place. RegisterFormatter adds to the same static table, so a
 * registration affects every later render.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.CodeDom.Compiler;
using System.Text;
using System.Text.Json.Serialization;


public sealed class TemplateException : ValuedException<string, ErrorCode>
{
    /// <summary>
    /// The optional name becomes the exception's value and the ErrorCode its code; the message
    /// joins the code's name and the name wrapped by EncloseWithPair with ": ", then joins detail
    /// after it with a space.
    /// </summary>
    public TemplateException(ErrorCode code, string name = null, string detail = null, Exception inner = null)
        : base(
            BindingOptions<string>.FromNotNull(name),
            code,
            StringExtensions.JoinWithSeparator(
                StringExtensions.JoinWithSeparator(code.ToString(), StringExtensions.EncloseWithPair(name, (Signature)3932222, true), ": ", false),
                detail,
                " ",
                false),
            inner)
    {
    }
}

/// <summary>
/// Value-type record of a StringSegment plus a byte size, an access mask and TextFlags, compared
/// field by field; ToString shows only the source segment.
/// </summary>
public struct PlaceholderSpan : IEquatable<PlaceholderSpan>
{
    private readonly StringSegment _source;
    private readonly byte _size;
    private readonly AccessMask2 _access;
    private readonly TextFlags _flags;

    public PlaceholderSpan(StringSegment source, int size, AccessMask2 access, TextFlags flags)
    {
        _source = source;
        // The checked cast throws OverflowException for sizes outside 0 to 255, so 200 is stored
        // while 256 or -1 fail at construction.
        _size = checked((byte)size);
        _access = access;
        _flags = flags;
    }

    public StringSegment Source => _source;

    public override string ToString()
    {
        return Source.ToString();
    }

    public static bool NotEquals(PlaceholderSpan left, PlaceholderSpan right)
    {
        return !AreEqual(left, right);
    }

    public static bool AreEqual(PlaceholderSpan left, PlaceholderSpan right)
    {
        return left.Equals(right);
    }

    /// <summary>
    /// Folds the four field hashes with the multiplier -1521134295, each step wrapping on overflow
    /// in the default unchecked context; field order changes the result, and it agrees with Equals
    /// because both use the same default comparers.
    /// </summary>
    public override int GetHashCode()
    {
        return ((EqualityComparer<StringSegment>.Default.GetHashCode(_source) * -1521134295
                 + EqualityComparer<byte>.Default.GetHashCode(_size)) * -1521134295
                + EqualityComparer<AccessMask2>.Default.GetHashCode(_access)) * -1521134295
               + EqualityComparer<TextFlags>.Default.GetHashCode(_flags);
    }

    public override bool Equals(object obj)
    {
        return obj is PlaceholderSpan other && Equals(other);
    }

    public bool Equals(PlaceholderSpan other)
    {
        return EqualityComparer<StringSegment>.Default.Equals(_source, other._source)
               && EqualityComparer<byte>.Default.Equals(_size, other._size)
               && EqualityComparer<AccessMask2>.Default.Equals(_access, other._access)
               && EqualityComparer<TextFlags>.Default.Equals(_flags, other._flags);
    }
}

/// <summary>
/// Named entry with an optional Bucket kind and init-only prefix, suffix and separator; its IKeyed2
/// key is Name converted through FsPath.FromString on each read.
/// </summary>
public struct NamedValue : ILinkableEntry, IKeyed2<FsPath, PlaceholderSpan>, IEmitter<string>, IEquatable<NamedValue>
{
    private readonly string _name;
    private readonly Bucket? _kind;
    private readonly string _prefix;
    private readonly string _suffix;
    private readonly string _separator;

    /// <summary>
    /// Assigns through the init accessors; omitted arguments leave Kind and all three strings null.
    /// </summary>
    public NamedValue(string name, Bucket? kind = default, string prefix = null, string suffix = null, string separator = null)
    {
        Name = name;
        Kind = kind;
        Prefix = prefix;
        Suffix = suffix;
        Separator = separator;
    }

    [JsonPropertyName("")]
    public string Name
    {
        get => _name;
        init => _name = value;
    }

    FsPath IKeyed2<FsPath, PlaceholderSpan>.Key => FsPath.FromString(Name);

    [JsonPropertyName("")]
    public Bucket? Kind
    {
        get => _kind;
        init => _kind = value;
    }

    /// <summary>
    /// Prefix, Suffix and Separator have no getters, so their values show up only in equality and
    /// hashing.
    /// </summary>
    public string Prefix
    {
        init => _prefix = value;
    }

    public string Suffix
    {
        init => _suffix = value;
    }

    public string Separator
    {
        init => _separator = value;
    }

    public override string ToString()
    {
        return Name;
    }

    /// <summary>
    /// FromName and FromTuple leave prefix, suffix and separator null; FromTuple always sets Kind
    /// because the tuple's Bucket is not nullable.
    /// </summary>
    public static NamedValue FromName(string name)
    {
        return new NamedValue(name, default(Bucket?), null, null, null);
    }

    public static NamedValue FromTuple(ValueTuple<string, Bucket> tuple)
    {
        return new NamedValue(tuple.Item1, tuple.Item2, null, null, null);
    }

    public static bool NotEquals(NamedValue left, NamedValue right)
    {
        return !AreEqual(left, right);
    }

    public static bool AreEqual(NamedValue left, NamedValue right)
    {
        return left.Equals(right);
    }

    public override int GetHashCode()
    {
        return (((EqualityComparer<string>.Default.GetHashCode(_name) * -1521134295
                  + EqualityComparer<Bucket?>.Default.GetHashCode(_kind)) * -1521134295
                 + EqualityComparer<string>.Default.GetHashCode(_prefix)) * -1521134295
                + EqualityComparer<string>.Default.GetHashCode(_suffix)) * -1521134295
               + EqualityComparer<string>.Default.GetHashCode(_separator);
    }

    public override bool Equals(object obj)
    {
        return obj is NamedValue other && Equals(other);
    }

    /// <summary>
    /// All five fields take part, so two entries with the same Name but different suffixes are
    /// unequal.
    /// </summary>
    public bool Equals(NamedValue other)
    {
        return EqualityComparer<string>.Default.Equals(_name, other._name)
               && EqualityComparer<Bucket?>.Default.Equals(_kind, other._kind)
               && EqualityComparer<string>.Default.Equals(_prefix, other._prefix)
               && EqualityComparer<string>.Default.Equals(_suffix, other._suffix)
               && EqualityComparer<string>.Default.Equals(_separator, other._separator);
    }
}

/// <summary>
/// Wraps raw template text; null and empty text count as the same for IsEmpty, equality and
/// hashing.
/// </summary>
public struct Template2 : IEquatable<Template2>, IEquatable<string>, IEquatable<FsPath>, IAppendableValue<Template2>, IParsable<Template2>, IBuilderChecker, IComposable, ICacheable
{
    private readonly string _text;

    public Template2(string text)
    {
        _text = text;
    }

    public bool IsEmpty => string.IsNullOrEmpty(_text);

    /// <summary>
    /// Format passes an optional context and FormatWith a bare value with no context; both end in
    /// RenderTemplate over the stored text.
    /// </summary>
    public FsPath Format(IMultiCapable context = null, string fallback = "")
    {
        return Render(_text, context, fallback);
    }

    public FsPath FormatWith(object value, string fallback = "")
    {
        return RenderTemplate(_text, new FormatArgs(value), fallback);
    }

    public static FsPath Render(string template, IMultiCapable context = null, string fallback = "")
    {
        return RenderTemplate(template, new FormatArgs(context, null), fallback);
    }

    /// <summary>
    /// Copies the literal text between placeholders and replaces each placeholder of three or more
    /// characters with a handler's output. Example: "log-&lt;x|yyyy&gt;.txt" yields the placeholder
    /// "&lt;x|yyyy&gt;", which is split into name "x" and format "yyyy"; if "x" is registered, its
    /// output replaces the placeholder and ".txt" is copied after it.
    /// </summary>
    public static FsPath RenderTemplate(string template, FormatArgs args, string fallback = "")
    {
        // An empty template returns EmptyPath without any scanning.
        if (StringExtensions.IsEmpty(template))
        {
            return FsPath.EmptyPath;
        }
        // Collects segments delimited by '<' and '>' with no limit on their count; the code below
        // treats each segment as including its two brackets.
        StringSegment[] placeholders = Text2.ExtractBetween(template, '<', '>', (Weight2)5, default(IndexRange<int>), int.MaxValue);
        // Text without placeholders comes back unchanged as an FsPath, skipping the builder.
        if (placeholders.Length == 0)
        {
            return new FsPath(template);
        }
        // Twice the template length is only an initial capacity; the builder grows if handlers
        // write more.
        StringBuilder builder = new StringBuilder(template.Length * 2);
        int position = 0;
        foreach (StringSegment placeholder in placeholders)
        {
            // position marks the first template character not yet copied, so the gap is the
            // literal text before this placeholder.
            int gap = placeholder.FirstIndex - position;
            if (gap > 0)
            {
                builder.Append(template.AsSpan(position, gap));
            }
            // Segments shorter than three characters, such as "<>", are not replaced and position
            // does not move past them, so the next gap copy or the final tail copy writes them out
            // literally.
            if (placeholder.Length >= 3)
            {
                // Removes the first and last character, then splits at the first pipe; format is
                // StringSegment.None when there is no pipe.
                StringSegment name = SplitAtPipe(placeholder.SliceByMode(1, placeholder.Length - 2, (Tier)1), out StringSegment format);
                if (name.IsZeroLength)
                {
                    // A null fallback turns an empty name into an error; an empty fallback writes
                    // nothing; any other fallback is written in place of the placeholder.
                    if (fallback == null)
                    {
                        throw new TemplateFormatException(TemplateFormatException.TemplateErrorKind.EmptyName, "");
                    }
                    if (fallback.Length > 0)
                    {
                        builder.Append(fallback);
                    }
                }
                else
                {
                    // Lookup goes through the dictionary's StringSegment.IgnoreCase comparer, so
                    // case handling of names follows that comparer.
                    if (Formatters2.Handlers.TryGetValue(name, out FormatHandler handler))
                    {
                        // The provider argument is null here, so AppendValue formats DateTime
                        // values with the current culture.
                        handler(builder, format, args, fallback, null);
                    }
                    else
                    {
                        // The same fallback rule applies to a name with no registered handler,
                        // throwing UnknownSpecifier when fallback is null.
                        if (fallback == null)
                        {
                            throw new TemplateFormatException(TemplateFormatException.TemplateErrorKind.UnknownSpecifier, "");
                        }
                        if (fallback.Length > 0)
                        {
                            builder.Append(fallback);
                        }
                    }
                    // Moves past the placeholder's last character, whether a handler or the
                    // fallback produced the output.
                    position = placeholder.LastIndex + 1;
                }
            }
        }
        // Copies whatever follows the last consumed placeholder.
        if (position < template.Length)
        {
            builder.Append(template.AsSpan(position));
        }
        return new FsPath(builder.ToString());
    }

    /// <summary>
    /// Returns the part before the first '|' and puts the part after it in rest; without a pipe the
    /// whole segment is the name and rest is None. For "x|yyyy" the pipe is at index 1, so rest
    /// starts at index 2 and reads "yyyy".
    /// </summary>
    public static StringSegment SplitAtPipe(StringSegment segment, out StringSegment rest)
    {
        int pipe = segment.IndexOfChar('|', 0, int.MaxValue);
        rest = pipe < 0 ? StringSegment.None : segment.SliceFrom(pipe + 1);
        if (pipe >= 0)
        {
            return segment.SliceWithTier(0, pipe - 1, (Tier)1);
        }
        return segment;
    }

    /// <summary>
    /// Two empty templates are equal whether their text is null or ""; otherwise text is compared
    /// with FsPath.TextComparison, the same comparison GetHashCode uses.
    /// </summary>
    public bool Equals(Template2 other)
    {
        return IsEmpty && other.IsEmpty || !IsEmpty && !other.IsEmpty && string.Equals(_text, other._text, FsPath.TextComparison);
    }

    public bool Equals(string other)
    {
        return IsEmpty && StringExtensions.IsEmpty(other) || !IsEmpty && StringExtensions.HasValue(other) && string.Equals(_text, other, FsPath.TextComparison);
    }

    /// <summary>
    /// Compares against the path's RawPath, so an FsPath and a template with the same raw text are
    /// equal.
    /// </summary>
    public bool Equals(FsPath other)
    {
        return IsEmpty && other.IsEmpty || !IsEmpty && other.IsNotEmpty && string.Equals(_text, other.RawPath, FsPath.TextComparison);
    }

    /// <summary>
    /// Only another Template2 matches here; a string or FsPath passed as object is never equal,
    /// even when the typed overloads would return true.
    /// </summary>
    public override bool Equals(object obj)
    {
        if (obj is Template2 other)
        {
            return Equals(other);
        }
        return false;
    }

    /// <summary>
    /// Empty templates hash to 0, so null and "" texts, which compare equal, also hash alike.
    /// </summary>
    public override int GetHashCode()
    {
        if (!IsEmpty)
        {
            return _text.GetHashCode(FsPath.TextComparison);
        }
        return 0;
    }

    public static bool AreEqual(Template2 left, Template2 right)
    {
        return left.Equals(right);
    }

    public static bool NotEqual(Template2 left, Template2 right)
    {
        return !left.Equals(right);
    }

    public override string ToString()
    {
        return _text ?? "";
    }

    /// <summary>
    /// Parsing never validates or fails: any text, including null, becomes a template, and TryParse
    /// always returns true.
    /// </summary>
    public static Template2 Parse(string text, IFormatProvider provider)
    {
        return new Template2(text);
    }

    public static bool TryParse(string text, IFormatProvider provider, out Template2 result)
    {
        result = new Template2(text);
        return true;
    }

    /// <summary>
    /// Renders with no context and an empty fallback, so context-based placeholders become empty
    /// and unknown names are dropped instead of throwing.
    /// </summary>
    public static FsPath ToValue(Template2 template)
    {
        return template.Format(null, "");
    }

    /// <summary>
    /// Takes RawPath, so the template text is the path exactly as stored, not re-rendered.
    /// </summary>
    public static Template2 FromValue(FsPath path)
    {
        return new Template2(path.RawPath);
    }

    public static Template2 FromString(string text)
    {
        return new Template2(text);
    }

    /// <summary>
    /// Adds to the shared static table with Dictionary.Add, which throws ArgumentException when the
    /// name is already present under the ignore-case comparer; once added, the handler serves every
    /// later render.
    /// </summary>
    public static void RegisterFormatter(string name, FormatHandler handler)
    {
        Formatters2.Handlers.Add(StringSegment.FromText(name), handler);
    }

    public static class Formatters2
    {
        /// <summary>
        /// Eight built-in handlers: current local and UTC time, then the context's start, end and
        /// access times, each in a local and an as-stored form, keyed by names from Strings.Lookup.
        /// </summary>
        internal static readonly Dictionary<StringSegment, FormatHandler> Handlers = new Dictionary<StringSegment, FormatHandler>(StringSegment.IgnoreCase)
        {
            [StringSegment.FromText(Strings.Lookup(""))] = new FormatHandler(AppendNow),
            [StringSegment.FromText(Strings.Lookup(""))] = new FormatHandler(AppendUtcNow),
            [StringSegment.FromText(Strings.Lookup(""))] = new FormatHandler(AppendStartLocal),
            [StringSegment.FromText(Strings.Lookup(""))] = new FormatHandler(AppendStart),
            [StringSegment.FromText(Strings.Lookup(""))] = new FormatHandler(AppendEndLocal),
            [StringSegment.FromText(Strings.Lookup(""))] = new FormatHandler(AppendEnd),
            [StringSegment.FromText(Strings.Lookup(""))] = new FormatHandler(AppendStampLocal),
            [StringSegment.FromText(Strings.Lookup(""))] = new FormatHandler(AppendStamp),
        };

        /// <summary>
        /// Now and UtcNow ignore args and never reach the fallback, since their value is always
        /// present.
        /// </summary>
        private static void AppendNow(StringBuilder builder, StringSegment format, FormatArgs args, string fallback = "", IFormatProvider provider = null)
        {
            AppendValue<DateTime>(builder, DateTime.Now, format, fallback, provider, null, null);
        }

        private static void AppendUtcNow(StringBuilder builder, StringSegment format, FormatArgs args, string fallback = "", IFormatProvider provider = null)
        {
            AppendValue<DateTime>(builder, DateTime.UtcNow, format, fallback, provider, null, null);
        }

        /// <summary>
        /// Local variants convert with ToLocalTime; a null Context or a missing time stays null
        /// through the ?. chain and so reaches AppendValue's fallback path.
        /// </summary>
        private static void AppendStartLocal(StringBuilder builder, StringSegment format, FormatArgs args, string fallback = "", IFormatProvider provider = null)
        {
            DateTime? start = args.Context?.OptionalStart?.ToLocalTime();
            AppendValue<DateTime>(builder, start, format, fallback, provider, null, null);
        }

        /// <summary>
        /// Passes the start time as the context holds it, without conversion.
        /// </summary>
        private static void AppendStart(StringBuilder builder, StringSegment format, FormatArgs args, string fallback = "", IFormatProvider provider = null)
        {
            AppendValue<DateTime>(builder, args.Context?.OptionalStart, format, fallback, provider, null, null);
        }

        private static void AppendEndLocal(StringBuilder builder, StringSegment format, FormatArgs args, string fallback = "", IFormatProvider provider = null)
        {
            DateTime? end = args.Context?.OptionalEnd?.ToLocalTime();
            AppendValue<DateTime>(builder, end, format, fallback, provider, null, null);
        }

        private static void AppendEnd(StringBuilder builder, StringSegment format, FormatArgs args, string fallback = "", IFormatProvider provider = null)
        {
            AppendValue<DateTime>(builder, args.Context?.OptionalEnd, format, fallback, provider, null, null);
        }

        private static void AppendStampLocal(StringBuilder builder, StringSegment format, FormatArgs args, string fallback = "", IFormatProvider provider = null)
        {
            DateTime? stamp = args.Context?.Accessed?.ToLocalTime();
            AppendValue<DateTime>(builder, stamp, format, fallback, provider, null, null);
        }

        private static void AppendStamp(StringBuilder builder, StringSegment format, FormatArgs args, string fallback = "", IFormatProvider provider = null)
        {
            AppendValue<DateTime>(builder, args.Context?.Accessed, format, fallback, provider, null, null);
        }

        /// <summary>
        /// Appends prefix, the formatted value and suffix. A null value follows the same fallback
        /// rule as RenderTemplate, while a present value is first formatted into a stack buffer and
        /// goes through ToString only when that fails.
        /// </summary>
        public static void AppendValue<T>(StringBuilder builder, T? value, StringSegment format, string fallback = "", IFormatProvider provider = null, string prefix = null, string suffix = null)
            where T : struct, ISpanFormattable, IFormattable
        {
            if (!value.HasValue)
            {
                if (fallback == null)
                {
                    throw new TemplateFormatException(TemplateFormatException.TemplateErrorKind.MissingValue, "");
                }
                // An empty fallback appends nothing, not even prefix or suffix.
                if (fallback.Length > 0)
                {
                    StringExtensions.AppendIfAbsent(builder, prefix, false).Append(fallback).Append(suffix);
                }
                return;
            }
            // 256 characters bound what TryFormat may write; the buffer lives on the stack for
            // this call only.
            Span<char> buffer = stackalloc char[256];
            T item = value.Value;
            // An empty format is replaced by the Strings.Lookup default; TryFormat returns false
            // when the result would exceed 256 characters, and a zero-length result is also
            // treated as a miss.
            if (item.TryFormat(buffer, out int written, format.IsZeroLength ? Strings.Lookup("").AsSpan() : format.GetSpan(), provider) && written > 0)
            {
                StringExtensions.AppendIfAbsent(builder, prefix, false).Append(buffer.Slice(0, written)).Append(suffix);
                return;
            }
            item = value.Value;
            // Handles results longer than the buffer, such as a 300-character custom format, by
            // formatting again with ToString; nothing, not even prefix or suffix, is appended when
            // that text is empty.
            string text = item.ToString(format.IsZeroLength ? Strings.Lookup("") : format.ToString(), provider);
            if (StringExtensions.HasValue(text))
            {
                StringExtensions.AppendIfAbsent(builder, prefix, false).Append(text).Append(suffix);
            }
        }

        /// <summary>
        /// Appends the selector's text when args.Value is a T and that text is non-empty; a null
        /// value, another type or an empty result all fall to the fallback rule.
        /// </summary>
        public static void AppendOrFallback<T>(StringBuilder builder, FormatArgs args, Func<T, string> selector, string fallback = "", string prefix = null, string suffix = null)
        {
            string text = null;
            // The assignment sits inside the condition so selector runs only after the type test
            // passes.
            if (args.Value is T typed && !StringExtensions.IsEmpty(text = selector(typed)))
            {
                StringExtensions.AppendIfAbsent(builder, prefix, false).Append(text).Append(suffix);
                return;
            }
            if (fallback == null)
            {
                throw new TemplateFormatException(TemplateFormatException.TemplateErrorKind.MissingValue, "");
            }
            if (fallback.Length > 0)
            {
                StringExtensions.AppendIfAbsent(builder, prefix, false).Append(fallback).Append(suffix);
            }
        }
    }

    /// <summary>
    /// Arguments handed to every handler: an optional context for time values and an optional
    /// arbitrary value.
    /// </summary>
    public struct FormatArgs : IDefaultable<FormatArgs>, IEquatable<FormatArgs>
    {
        /// <summary>
        /// Never assigned, so Default has a null Context and a null Value.
        /// </summary>
        private static readonly FormatArgs s_default;
        private readonly IMultiCapable _context;
        private readonly object _value;

        public static FormatArgs Default => s_default;

        public FormatArgs(IMultiCapable context, object value = null)
        {
            Context = context;
            Value = value;
        }

        /// <summary>
        /// The value-only form used by FormatWith leaves Context null, so the time handlers that
        /// read it fall back.
        /// </summary>
        public FormatArgs(object value)
        {
            Value = value;
            Context = null;
        }

        [JsonPropertyName("")]
        public IMultiCapable Context
        {
            get => _context;
            init => _context = value;
        }

        [JsonPropertyName("")]
        public object Value
        {
            get => _value;
            init => _value = value;
        }

        /// <summary>
        /// Builds record-style text: the lookup header, the members from PrintMembers, a space
        /// because PrintMembers always returns true, then the closing brace.
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(Strings.Lookup(""));
            builder.Append(Strings.Lookup(""));
            if (PrintMembers(builder))
            {
                builder.Append(' ');
            }
            builder.Append('}');
            return builder.ToString();
        }

        /// <summary>
        /// Appends a Strings.Lookup label before Context and before Value;
        /// StringBuilder.Append(object) writes nothing for a null member.
        /// </summary>
        private bool PrintMembers(StringBuilder builder)
        {
            builder.Append(Strings.Lookup(""));
            builder.Append(Context);
            builder.Append(Strings.Lookup(""));
            builder.Append(Value);
            return true;
        }

        public static bool NotEquals(FormatArgs left, FormatArgs right)
        {
            return !AreEqual(left, right);
        }

        public static bool AreEqual(FormatArgs left, FormatArgs right)
        {
            return left.Equals(right);
        }

        /// <summary>
        /// Same fixed-multiplier fold as the other types, over context then value.
        /// </summary>
        public override int GetHashCode()
        {
            return EqualityComparer<IMultiCapable>.Default.GetHashCode(_context) * -1521134295
                   + EqualityComparer<object>.Default.GetHashCode(_value);
        }

        public override bool Equals(object obj)
        {
            return obj is FormatArgs other && Equals(other);
        }

        /// <summary>
        /// Context and Value are compared through the default comparers, so args with equal values
        /// but different contexts are unequal.
        /// </summary>
        public bool Equals(FormatArgs other)
        {
            return EqualityComparer<IMultiCapable>.Default.Equals(_context, other._context)
                   && EqualityComparer<object>.Default.Equals(_value, other._value);
        }
    }

    /// <summary>
    /// Shared handler signature; RenderTemplate passes the text after the pipe, or None, as format.
    /// </summary>
    public delegate void FormatHandler(StringBuilder builder, StringSegment format, FormatArgs args, string fallback, IFormatProvider provider);
}

/// <summary>
/// Boxes a TemplateErrorKind with a message; RenderTemplate and the Formatters2 helpers throw it
/// only when the caller's fallback is null.
/// </summary>
public class TemplateFormatException : EnumBox<TemplateFormatException.TemplateErrorKind>
{
    public TemplateFormatException(TemplateErrorKind kind, string message = "") : base(kind, null, message, null)
    {
    }

    /// <summary>
    /// None is never thrown by the code here; EmptyName and UnknownSpecifier come from
    /// RenderTemplate, MissingValue from AppendValue and AppendOrFallback.
    /// </summary>
    public enum TemplateErrorKind : int
    {
        None = 0,
        EmptyName = 1,
        MissingValue = 2,
        UnknownSpecifier = 3,
    }
}

/// <summary>
/// Single-bit flags in a short, from Root at 1 up to ExtendedUnc at 8192, followed by combined
/// values.
/// </summary>
public enum TextFlags : short
{
    None = 0,
    Root = 1,
    Current = 2,
    Parent = 4,
    Name = 8,
    Scheme = 16,
    Home = 32,
    Flag64 = 64,
    DriveRelative = 128,
    DriveRoot = 256,
    UncRoot = 512,
    DevicePath = 1024,
    Extended = 2048,
    ExtendedDrive = 4096,
    ExtendedUnc = 8192,
    /// <summary>
    /// Combined values are sums of the single bits above: 12800 is UncRoot, ExtendedDrive and
    /// ExtendedUnc (512 + 4096 + 8192), 14336 is Extended with both extended kinds, 14 is Current,
    /// Parent and Name, and 142 adds DriveRelative to that.
    /// </summary>
    Combo12800 = 12800,
    Combo16160 = 16160,
    Combo14336 = 14336,
    Combo14 = 14,
    Combo142 = 142,
    Combo15872 = 15872,
    /// <summary>
    /// 15872 is 14336 plus DevicePath and UncRoot, 16160 adds DriveRoot and Home (256 + 32) to
    /// that, and 16289 adds Root and DriveRelative (1 + 128) to 16160.
    /// </summary>
    Combo16289 = 16289,
}

/// <summary>
/// Plus through Bang are single bits, each tagged with its character in a Border attribute, while
/// Space is 0 and so cannot be tested as a flag.
/// </summary>
public enum Symbol : int
{
    [Border("", "", ' ', default(ByteKind))]
    Space = 0,
    [Border("", "", '+', default(ByteKind))]
    Plus = 1,
    [Border("", "", '*', default(ByteKind))]
    Star = 2,
    [Border("", "", '-', default(ByteKind))]
    Minus = 4,
    [Border("", "", '~', default(ByteKind))]
    Tilde = 8,
    [Border("", "", '!', default(ByteKind))]
    Bang = 16,
    /// <summary>
    /// Triple is Plus and Star together (1 + 2), and Mask31 covers all five bit symbols (1 + 2 + 4
    /// + 8 + 16); neither carries a Border attribute.
    /// </summary>
    Triple = 3,
    Mask31 = 31,
}

/// <summary>
/// InlineArray(7) makes the struct hold seven consecutive T values; _element0 is the single field
/// the attribute requires, and the others are reached by index.
/// </summary>
[StructLayout(LayoutKind.Auto)]
[InlineArray(7)]
internal struct Buffer7<T>
{
    private T _element0;
}

public interface IPartSet
{
    Ordinal2 Root { get; }

    FlagSet2 Capabilities { get; }

    Priority7 Context { get; }
}

public interface IAccessible
{
    bool CanRead { get; }

    bool CanWrite { get; }
}

/// <summary>
/// Position is the only member declared here; everything else comes from the inherited interfaces.
/// </summary>
public interface IBuffer<T> : IAppendable<T>, IReadOnlyCollection<T>, IEnumerable<T>, System.Collections.IEnumerable, ISearchable<T>, IRange<T>, IMovable<T>, IFactory<T>, IResettable<T>, IReadOnlyList<T>
{
    int Position { get; }
}

/// <summary>
/// Process-wide mapping delegates; as static fields they start null, so callers must check before
/// invoking, and any assignment is seen everywhere.
/// </summary>
public static class Hooks
{
    public static Func<string, string> NameMapper;
    public static Func<string, string> ValueMapper;
}

/// <summary>
/// Implementers such as FormatArgs supply Default as a static member, and allows ref struct lets T
/// be a ref struct.
/// </summary>
public interface IDefaultable<T> where T : allows ref struct
{
    static abstract T Default { get; }
}

public interface IValidatable2 : IAccessible
{
    bool Validate();
}

public enum Toggle : int
{
    Off = 0,
    On = 1,
}

/// <summary>
/// Covariant key accessor; NamedValue implements it with FsPath, and TKey must be an ISegmentedKey
/// over TSpan.
/// </summary>
public interface IKeyed2<out TKey, out TSpan> where TKey : ISegmentedKey<TKey, TSpan>
{
    TKey Key { get; }
}

/// <summary>
/// Same inline-array pattern with six elements.
/// </summary>
[StructLayout(LayoutKind.Auto)]
[InlineArray(6)]
internal struct Buffer6<T>
{
    private T _element0;
}

public enum Level2 : byte
{
    Low = 0,
    Medium = 1,
    High = 2,
}

/// <summary>
/// The stepped members carry a Border attribute with a zero-width space; the aliases below reuse
/// their values, so parsing Dash or Dashed gives Step1, and ToString of a shared value may print
/// any of its names.
/// </summary>
public enum Transform : byte
{
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Linear = 0,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Step1 = 1,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Step2 = 2,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Step4 = 4,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Step8 = 8,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Step5 = 5,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Step10 = 10,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Step15 = 15,
    // the line styles of the trend view (TrendViewSettings.LineStyle; Linear the default, solid)
    None = Linear,
    Solid = Linear,
    Dashed = Step1,
    Dash = Dashed,
    Dotted = Step2,
    Dot = Dotted,
    /// <summary>
    /// DashDot, Double and Vertical take the values 3, 6 and 7, which no Border-tagged member uses.
    /// </summary>
    DashDot = 3,
    // a double line (the chart's overlay markers follow the number of series), and the chart's vertical orientation
    Double = 6,
    Vertical = 7,
}

/// <summary>
/// Cache settings with an expiry range and a timeout, both readable and writable.
/// </summary>
internal interface ICacheOptions
{
    [JsonPropertyName("")]
    DateTimeRange Expiry { get; set; }

    [JsonPropertyName("")]
    TimeSpan Timeout { get; set; }
}

/// <summary>
/// Single bits from 1 to 128 above None, so every combination fits in the low byte of the int.
/// </summary>
public enum Option2 : int
{
    None = 0,
    Option1 = 1,
    Option22 = 2,
    Option4 = 4,
    Option8 = 8,
    Option16 = 16,
    Option32 = 32,
    Option64 = 64,
    Option128 = 128,
}

/// <summary>
/// Same inline-array pattern with eleven elements.
/// </summary>
[StructLayout(LayoutKind.Auto)]
[InlineArray(11)]
internal struct Buffer11<T>
{
    private T _element0;
}

/// <summary>
/// Exposes the held handle also as an untyped pointer; reading Ptr requires an unsafe context.
/// </summary>
public interface IPointerHolder : IHandleHolder<nint>
{
    unsafe void* Ptr { get; }
}

public enum Choice2 : byte
{
    Ratio = 0, // ZoomBy's default; Percent the other choice
    Percent = 1,
}

/// <summary>
/// Six consecutive stages, 0 to 5, each tagged with the same Border form as Transform.
/// </summary>
public enum Stage : byte
{
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Step0 = 0,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Step1 = 1,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Step2 = 2,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Step3 = 3,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Step4 = 4,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Step5 = 5,
}

/// <summary>
/// Adds Describe and Compose to the members inherited from IPartSet, IValidator2 and the other base
/// interfaces.
/// </summary>
public interface ITextFormatter : bmr, IPartSet, IValidator2, bmv
{
    string Describe();

    string Compose(string first, string second);
}

/// <summary>
/// Declares only removal and clearing, with no members to add or read items.
/// </summary>
public interface ICollectionSink<T>
{
    bool Remove(T item);

    void Clear();
}
