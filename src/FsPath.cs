/*
 * Models a file-system path as its raw string plus parse results computed on demand, and provides
 * the static helpers that parse, split, normalize and join path text. Constructors store only the
 * string and format flags. The first property that needs structure calls EnsureParsed, which runs
 * ParsePath to fill in the kind, depth, segment count, prefix length and last-segment offset.
 * SplitSegments shares ParsePrefix with ParsePath and produces PathSegment ranges into the same
 * string for the segment cache, slicing and Canonicalize. Equality, ordering and hashing all go
 * through PathEqualityComparer, which the static constructor picks from the platform's case
 * sensitivity.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;

/// <summary>
/// Path
/// </summary>
public partial struct FsPath : IEquatableTo<FsPath>, IComparableValue<FsPath>, IComparable<FsPath>, IEquatable<FsPath>, IComparableAdapter<FsPath>, IComparable,
   IEquatableTo<string>, IComparableValue<string>, IComparable<string>, IEquatable<string>, IComparableAdapter<string>,
   IComparableValue<ReadOnlySpan<char>>, IComparable<ReadOnlySpan<char>>, IEquatable<ReadOnlySpan<char>>,
   IIndexedList<FsPath, PlaceholderSpan>, IReadOnlyList<PlaceholderSpan>, IEnumerable<PlaceholderSpan>, IEnumerable, IReadOnlyCollection<PlaceholderSpan>,
   IValueSource4<FsPath>, IReadOnlyList<string>, IEnumerable<string>, IReadOnlyCollection<string>,
   IAppendableValue<FsPath>, IParsable<FsPath>, IBuilderChecker, IFormattable, ISpanFormattable {

   public static readonly string[] ReservedNames;
   public static readonly char[] InvalidNameChars;
   public static readonly char[] StrictInvalidPathChars;
   public static readonly char[] SeparatorChars;
   public static readonly char[] LookupChars;
   public static readonly bool IsCaseSensitive;
   public static readonly StringComparer OrdinalComparer;
   public static readonly StringComparer IgnoreCaseComparer;
   public static readonly StringComparison PathComparison;
   public static readonly RegexOptions PathRegexOptions;
   public static readonly MatchCasing PathMatchCasing;
   public static readonly PathComparer OrdinalPathComparer;
   public static readonly PathComparer IgnoreCasePathComparer;
   public static readonly PathComparer PathEqualityComparer;
   public static readonly StringComparer PlatformStringComparer;
   public static readonly string DirectorySeparatorText;
   public static readonly char DirectorySeparatorChar;
   public static readonly string ParentDirectoryPrefix;
   public static readonly FsPath EmptyPath;
   public static readonly Priority7 PlatformStyle;
   public static readonly string PlatformSeparatorText;
   public static readonly char PlatformSeparatorChar;
   /// <summary>
   /// Entry 0 holds the platform separator, 1 the backslash, 2 the forward slash and 3 both.
   /// TrimTrailingSeparators indexes this array by the numeric value of its style, and
   /// EnsureLeadingSeparator always uses entry 3.
   /// </summary>
   public static readonly char[][] SeparatorSets;
   /// <summary>
   /// Set to 32767 in the static constructor; IsLengthWithinLimit applies it to Windows and unknown
   /// styles.
   /// </summary>
   public static readonly int MaxPathLength;
   public static readonly int PlatformMaxPathLength;
   public static readonly char[] SystemInvalidPathChars;
   private static readonly IReadOnlyList<PathSegment> RootSegments;

   /// <summary>
   /// Never null after the public constructors, which replace null with an empty string; a default
   /// FsPath still holds null, which TextLength and ToString guard against.
   /// </summary>
   internal readonly string RawPath;
   /// <summary>
   /// Filled on the first Segments access and not carried over by the private copy constructor.
   /// </summary>
   private PathSegment[] segmentCache;
   /// <summary>
   /// Doubles as the parsed flag: it is None until ParsePath runs, and ParsePath never leaves it
   /// None because it starts from Current.
   /// </summary>
   private TextFlags kind;
   /// <summary>
   /// Offset where the final segment begins, for example 4 for "abc/def"; RootLength exposes it.
   /// </summary>
   private ushort lastSegmentStart;
   private StyleFlags options;
   private byte segmentCount;
   /// <summary>
   /// Rises by one for each ordinary name and falls by one for each "..", so "a/../b" ends at 1.
   /// </summary>
   private sbyte depth;
   private byte prefixLength;

   /// <summary>
   /// Two forward slashes for every platform style except Windows, where it is two backslashes.
   /// </summary>
   public static string UncPrefix => PlatformStyle != Priority7.Windows ? "//" : "\\\\";

   public static FsPath CurrentDirectory => new FsPath(Environment.CurrentDirectory, Level3.Directory, false);

   /// <summary>
   /// Compares using the platform's case rule, so on Windows a differently cased spelling of the
   /// current directory still matches.
   /// </summary>
   public bool IsWorkingDirectory => IsCurrentRelative || string.Equals(Environment.CurrentDirectory, RawPath, PathComparison);
   /// <summary> <see langword="true"/> if path is file. Otherwise, return <see langword="false"/>. </summary>
   public bool IsExistingFile => IsNotEmpty && File.Exists(RawPath);
   /// <summary> <see langword="true"/> if path is directory. Otherwise, return <see langword="false"/>. </summary>
   public bool IsExistingDirectory => IsNotEmpty && Directory.Exists(RawPath);

   /// <summary>
   /// Reports success only when the path is non-empty and Directory.Exists finds it at the time of
   /// the call.
   /// </summary>
   public bool TryGetDirectory(out PhysicalDirectory directory) {
      directory = null;
      if (IsNotEmpty && Directory.Exists(RawPath))
         directory = new PhysicalDirectory(RawPath);
      return !(directory == null);
   }

   /// <summary>
   /// Directory.CreateDirectory also creates missing parents. When the FullyQualified flag is
   /// clear, the text is first expanded by NormalizeFullPath against the current directory. An
   /// empty path, or one where IsRelativeRoot holds, creates nothing.
   /// </summary>
   public FsPath EnsureDirectory() {
      if (IsNotEmpty && !IsRelativeRoot)
         Directory.CreateDirectory(IsRelativeFlagged ? RawPath : NormalizeFullPath(RawPath, null, Priority7.Default, null));
      return ToAbsolute();
   }

   /// <summary>
   /// Paths flagged FullyQualified are returned as they are; others are expanded with
   /// NormalizeFullPath and reparsed from the new text.
   /// </summary>
   public FsPath Resolve(string basePath = null, bool? longPath = default) =>
      IsRelativeFlagged ? this : FromString(NormalizeFullPath(RawPath, basePath, ActivePlatform, longPath));

   public static string NormalizeFullPath(string path, string basePath = null, Priority7 style = Priority7.Default, bool? longPath = default) {
      bool? windows = FileAccessHelper.IsWindowsStyle(style);
      // Empty text, and under Windows style also whitespace-only text, is treated as "." so
      // GetFullPath resolves it to the base or current directory.
      if (string.IsNullOrEmpty(path) || windows == true && string.IsNullOrWhiteSpace(path))
         path = ".";
      if (!Path.IsPathFullyQualified(path)) {
         // A relative path already beyond the length limit gets the prefix string before
         // resolution, unless it already starts with it; the longPath step below applies the same
         // check.
         if (!IsLengthWithinLimit(path.Length, windows) && !StringExtensions.StartsWithOrdinal(path, Strings.Lookup("")))
            path = Strings.Lookup("") + path;
         // Without a base, Path.GetFullPath resolves against the process's current directory.
         path = basePath == null ? Path.GetFullPath(path) : Path.GetFullPath(path, basePath);
      }
      // longPath true always asks for the prefix. Null asks for it only under Windows style beyond
      // 259 characters, such as a 300-character Windows path. False never adds it here, and the
      // StartsWithOrdinal check keeps the prefix from being added twice.
      if (longPath == true || !longPath.HasValue && windows == true && path.Length > 259) {
         if (!StringExtensions.StartsWithOrdinal(path, Strings.Lookup("")))
            path = Strings.Lookup("") + path;
      }
      return path;
   }

   public static bool TryGetParentPath(string path, out string parent) {
      parent = null;
      if (StringExtensions.IsEmpty(path)) return false;
      // Path.GetDirectoryName returns null for a root, and success is still reported; any
      // exception it throws is swallowed and reported as false.
      try { parent = Path.GetDirectoryName(path); return true; }
      catch { }
      return false;
   }

   public FsPath(FileInfo file) : this(file != null ? file.FullName : null, Level3.File, false) { }
   public FsPath(DirectoryInfo directory) : this(directory != null ? directory.FullName : null, Level3.Directory, false) { }
   public FsPath(FileEntry entry) : this(entry?.PathText, Level3.File, false) { }
   public FsPath(PhysicalDirectory directory) : this(directory?.PathText, Level3.Directory, false) { }
   public FsPath(string path) : this(path, null, false) { }

   /// <summary>
   /// Only the raw text and format flags are stored; parsing waits for EnsureParsed, so syntax
   /// errors surface on first use rather than here. With no format given, text ending in either
   /// separator, like "a/b/", becomes Directory and anything else None.
   /// </summary>
   public FsPath(string path, Level3? format, bool forwardSlash = false) {
      segmentCache = null;
      RawPath = path ?? "";
      if (!format.HasValue)
         format = EndsWithSeparator(path, Priority7.Both) ? Level3.Directory : Level3.None;
      // options starts as the numeric value of the format; ParsePath later adds flags to it.
      options = (StyleFlags)format.Value;
      if (forwardSlash) options |= StyleFlags.ForwardSlash;
      kind = TextFlags.None;
      depth = 0;
      prefixLength = 0;
      lastSegmentStart = 0;
      segmentCount = 0;
   }

   /// <summary>
   /// The style defaults to Unix when ForwardSlash is set and to Windows otherwise. Being a struct
   /// method, it fills the fields of the variable it is called on and returns a copy, which lets
   /// the properties below read a parsed field in one expression. A copy taken before the first
   /// call stays unparsed.
   /// </summary>
   private FsPath EnsureParsed(Priority7? style = null) {
      if (kind == TextFlags.None)
         ParsePath(RawPath, ref options, out kind, out depth, out prefixLength, out lastSegmentStart, out segmentCount,
                   style ?? (FlagHelper.HasFlag(options, StyleFlags.ForwardSlash) ? Priority7.Unix : Priority7.Windows));
      return this;
   }

   /// <summary>
   /// Copies the parse results but not the segment cache. When path is given, the parse fields
   /// still describe source, so callers must pass text whose structure matches, as
   /// StripTrailingSeparator does when it removes one trailing separator.
   /// </summary>
   private FsPath(FsPath source, StyleFlags flags, string path = null) {
      segmentCache = null;
      RawPath = path ?? source.RawPath;
      options = flags;
      kind = source.kind;
      depth = source.depth;
      prefixLength = source.prefixLength;
      lastSegmentStart = source.lastSegmentStart;
      segmentCount = source.segmentCount;
   }

   /// <summary>
   /// Scans the path once without allocating, filling the flags and the counts behind PathKind,
   /// ParentDepth, SegmentCount, PrefixLength and RootLength. Here "Unix style" means
   /// IsWindowsStyle returned false, and "unknown" means it returned null. It returns false only
   /// for null or empty text, which is flagged Directory with kind Current. It throws
   /// TemplateException for text over the length limit, empty or "." segments, unsupported home or
   /// volume segments, and unfinished prefixes.
   /// </summary>
   private static unsafe bool ParsePath(string path, ref StyleFlags flags, out TextFlags prefixKind, out sbyte parentDepth,
                                        out byte prefixSize, out ushort lastStart, out byte segmentTotal, Priority7 style = Priority7.Windows) {
      bool? windows = FileAccessHelper.IsWindowsStyle(style);
      // Unix style forces ForwardSlash, which later decides ActivePlatform and the separator that
      // joins use.
      if (windows == false) flags |= StyleFlags.ForwardSlash;
      parentDepth = 0;
      prefixSize = 0;
      lastStart = 0;
      prefixKind = TextFlags.Current;
      segmentTotal = 0;
      /* Null or empty checkup. */
      if (string.IsNullOrEmpty(path)) { flags |= StyleFlags.Directory; return false; }

      // index is the position of the last character consumed, prefixChars the prefix length, and
      // pendingSegments the number of following segments that still belong to the prefix.
      int index = -1, prefixChars = 0, pendingSegments = 0;
      bool normalized = true;
      int length = path.Length;
      if (!IsLengthWithinLimit(length, windows))
         throw new TemplateException(ErrorCode.PathTooLong, path, null, null);
      fixed (char* chars = path) {
         ParsePrefix(chars, length, ref index, ref prefixChars, ref pendingSegments, ref prefixKind, windows);
         // Rooted covers every prefix anchored to something other than the current directory,
         // including a bare drive such as "C:x".
         bool rooted = FlagHelper.HasAnyFlag(prefixKind, TextFlags.Root | TextFlags.Home | TextFlags.DriveRelative | TextFlags.DriveRoot
                          | TextFlags.UncRoot | TextFlags.DevicePath | TextFlags.ExtendedDrive | TextFlags.ExtendedUnc | TextFlags.Extended);
         if (rooted) {
            // A bare root counts as fully qualified only under Unix style; under Windows or
            // unknown style, "\a" is only partially qualified, while "/x" parsed as Unix gets
            // FullyQualified.
            bool fullyQualified = FlagHelper.HasAnyFlag(prefixKind, TextFlags.Home | TextFlags.DriveRoot | TextFlags.UncRoot
                                     | TextFlags.DevicePath | TextFlags.ExtendedDrive | TextFlags.ExtendedUnc | TextFlags.Extended)
                                  || windows == false && prefixKind == TextFlags.Root;
            if (fullyQualified) flags |= StyleFlags.FullyQualified;
            else if (windows != false) flags |= StyleFlags.PartiallyQualified;
         }
         else if (FlagHelper.HasAnyFlag(prefixKind, TextFlags.DriveRelative | TextFlags.Name | TextFlags.Parent | TextFlags.Current))
            flags |= StyleFlags.Relative;

         // Every prefix other than Root or Name clears Normalized, except a Current prefix that
         // consumed no characters.
         if (!FlagHelper.HasAnyFlag(prefixKind, TextFlags.Root | TextFlags.Name)) {
            if (prefixKind != TextFlags.Current || prefixChars != 0) normalized = false;
         }
         // A leading name counts as one level of depth, as later names do.
         if (prefixKind == TextFlags.Name) parentDepth = 1;
         if (pendingSegments == 0) {
            bool atEnd = index >= length - 1;
            // The non-short-circuit OR counts the prefix as a segment unless it is a "./" style
            // prefix followed by more text. For example, "." alone counts as one segment, while
            // "./a" counts only "a".
            if (prefixKind != TextFlags.Current | atEnd) {
               segmentTotal++;
               if (prefixKind == TextFlags.Parent) parentDepth--;
               // For rooted prefixes the stored size includes the separator after the prefix,
               // capped at the text length, so "C:\x" gives 3. A drive-relative "C:x" first gives
               // 3 and then 2 after the decrement, because it has no separator.
               if (rooted) prefixSize = (byte)MathUtil.Min<int>(prefixChars + 1, length);
               if (prefixKind == TextFlags.DriveRelative) prefixSize--;
            }
            // When the prefix ends the text, no segment scan is needed; "C:\" returns here with
            // one segment and the trailing-separator flag.
            if (atEnd) {
               if (chars[length - 1] == '\\' || chars[length - 1] == '/') flags |= StyleFlags.TrailingSeparator;
               if (normalized) flags |= StyleFlags.Normalized;
               return true;
            }
         }
         else normalized = false;

         // segmentStart points just past the prefix's last character.
         int segmentStart = index + 1;
         while (true) {
            // Runs of separators are skipped by moving segmentStart past each one, and the loop
            // stops at a separator that ends a non-empty segment or at the end. Because a fixed
            // string is null-terminated, the single read at chars[length] sees '\0' and ends the
            // loop.
            do {
               index++;
               if (chars[index] == '\\' || chars[index] == '/') {
                  if (segmentStart < index) break;
                  segmentStart = index + 1;
               }
            } while (index < length);

            // Segments still owed to a prefix are absorbed instead of counted, and when the last
            // one is absorbed the prefix size grows to include it. For example, in
            // "\\server\share\x" the server and share are absorbed, the prefix becomes one segment
            // of size 15, and "x" becomes the second segment with depth 1.
            if (pendingSegments > 0 && --pendingSegments == 0) {
               segmentTotal++;
               prefixSize = (byte)MathUtil.Min<int>(index + 1, length);
            }
            else if (pendingSegments == 0) {
               segmentTotal++;
               int segmentLength = index - segmentStart;
               // Zero-length and "." segments throw EmptySegment.
               if (segmentLength <= 0 || segmentLength == 1 && chars[segmentStart] == '.')
                  throw new TemplateException(ErrorCode.EmptySegment, path, null, null);
               // A bare "~" after the first segment is rejected only under Unix style.
               if (segmentLength == 1 && chars[segmentStart] == '~' && windows == false)
                  throw new TemplateException(ErrorCode.HomeSegmentNotSupported, path, null, null);
               // A segment beginning with ':' throws under Unix style or when it is just ":";
               // otherwise it only clears Normalized.
               if (chars[segmentStart] == ':') {
                  if (windows == false || segmentLength == 1)
                     throw new TemplateException(ErrorCode.InvalidVolume, path, null, null);
                  normalized = false;
               }
               // ".." lowers the depth and clears Normalized, while every other name raises it, so
               // "a/b/.." ends at depth 1.
               if (segmentLength == 2 && StringExtensions.IsTwoCharMatch(chars + segmentStart, '.', '.')) {
                  parentDepth--;
                  normalized = false;
               }
               else parentDepth++;
            }
            int next = index + 1;
            // The loop ends once the next segment would start at or beyond the end, recording
            // where the final segment began.
            if (next >= length) { lastStart = (ushort)segmentStart; break; }
            segmentStart = next;
         }
         if (chars[length - 1] == '\\' || chars[length - 1] == '/') flags |= StyleFlags.TrailingSeparator;
         // Absorbing fewer prefix segments than required throws, for example for "\\server" with
         // no share.
         if (pendingSegments > 0) throw new TemplateException(ErrorCode.UnclosedPrefix, path, null, null);
         if (normalized) flags |= StyleFlags.Normalized;
      }
      return true;
   }

   /// <summary>
   /// Classifies the start of the text and reports through its ref arguments where the prefix ends.
   /// It recognises extended, device and UNC prefixes, roots, "." and "..", home "~", drive
   /// letters, and otherwise a leading name. It throws for backslash or drive syntax under Unix
   /// style and for home under Windows style.
   /// </summary>
   private static unsafe void ParsePrefix(char* chars, int length, ref int index, ref int prefixChars, ref int prefixSegments,
                                          ref TextFlags prefixKind, bool? windows) {
      bool secondIsSeparator = length > 1 && (chars[1] == '\\' || chars[1] == '/');
      bool thirdIsSeparator = length > 2 && (chars[2] == '\\' || chars[2] == '/');
      if (*chars == '\\') {
         // Under Unix style, any leading backslash is an error rather than a character of a name.
         if (windows == false)
            throw new TemplateException(ErrorCode.BackslashNotSupported, new string(chars, 0, length), null, null);
         /* Process if the path string is UNC pattern. */
         if (length > 1 && chars[1] == '\\') {
            // Extended prefixes differ: "\\?\UNC\" still needs a server and a share, "\\?\C:\" is
            // complete with index on its final backslash, and any other "\\?\" form needs two more
            // segments.
            if (StringExtensions.IsTwoCharMatch(chars + 2, '?', '\\')) {
               /* Check if path is started '\\?\' */
               if (length > 7 && StringExtensions.IsFourCharMatch(chars + 4, 'U', 'N', 'C', '\\')) {
                  prefixKind = TextFlags.ExtendedUnc; prefixSegments = 2; index = 7; return;
               }
               if (length > 6 && StringExtensions.IsTwoCharMatch(chars + 5, ':', '\\')) {
                  prefixKind = TextFlags.ExtendedDrive; prefixChars = 6; index = 6; return;
               }
               prefixKind = TextFlags.Extended; prefixSegments = 2; index = 3; return;
            }
            if (StringExtensions.IsTwoCharMatch(chars + 2, '.', '\\')) {
               // "\\.\" needs one more segment, the device name.
               prefixKind = TextFlags.DevicePath; prefixSegments = 1; index = 3; return;
            }
            // A plain UNC prefix leaves index on the second backslash and needs a server and a
            // share.
            prefixKind = TextFlags.UncRoot; prefixSegments = 2; index = 1; return;
         }
         prefixKind = TextFlags.Root; index = 0; return;
      }
      // A leading '/' is a root under any style, including Windows.
      if (*chars == '/') { prefixKind = TextFlags.Root; index = 0; return; }
      if (*chars == '.') {
         if (length > 1) {
            // Any text starting with two dots is a Parent prefix; index stops on the separator
            // when one follows.
            if (chars[1] == '.') { prefixKind = TextFlags.Parent; prefixChars = 2; index = thirdIsSeparator ? 2 : 1; return; }
            // A dot followed by anything other than a dot or separator, as in ".git", matches none
            // of these branches. It returns with the caller's Current kind and index -1, so the
            // whole first segment is scanned as an ordinary one.
            if (secondIsSeparator) { prefixKind = TextFlags.Current; index = 1; prefixChars = 1; return; }
         }
         else { prefixKind = TextFlags.Current; index = 0; prefixChars = 1; return; }
      }
      else {
         // "~" counts as home only when alone or before a separator, so "~x" falls through to a
         // name; an unknown style accepts it.
         if (*chars == '~' && (length == 1 || secondIsSeparator)) {
            if (windows == true)
               throw new TemplateException(ErrorCode.HomeNotSupported, new string(chars, 0, length), null, null);
            prefixKind = TextFlags.Home; index = secondIsSeparator ? 1 : 0; prefixChars = 1; return;
         }
         // Any character followed by ':' is taken as a drive: a separator after it makes a rooted
         // drive, otherwise the drive is relative.
         if (length > 1 && chars[1] == ':') {
            if (windows == false)
               throw new TemplateException(ErrorCode.DriveNotSupported, new string(chars, 0, length), null, null);
            if (thirdIsSeparator) { prefixKind = TextFlags.DriveRoot; index = 2; prefixChars = 2; return; }
            prefixKind = TextFlags.DriveRelative; index = 1; prefixChars = 2; return;
         }
         // A name prefix runs until a separator or ':'. index ends on that character, or on the
         // last character when none is found, and prefixChars counts the characters before it.
         prefixKind = TextFlags.Name;
         while (length-- > 0) {
            index++;
            if (*chars == '\\' || *chars == '/' || *chars == ':') return;
            prefixChars++;
            chars++;
         }
      }
   }

   /// <summary>
   /// Writes the prefix segment, if any, and every later segment into the caller's span, then
   /// returns how many it wrote, using the same scan as ParsePath. Unlike ParsePath, it classifies
   /// each segment with ClassifySegment in strict mode and assigns markers. It throws
   /// TooManySegments beyond 40 entries, so the span must hold as many entries as the path has
   /// segments.
   /// </summary>
   public static unsafe int SplitSegments(string path, ref Span<PathSegment> segments, Priority7? style = Priority7.Windows) {
      if (string.IsNullOrEmpty(path)) return 0;
      int count = 0, index = -1, prefixChars = 0, pendingSegments = 0;
      // A null style leaves windows null, which accepts the syntax of both styles and applies the
      // larger length limit.
      bool? windows = style.HasValue ? FileAccessHelper.IsWindowsStyle(style.Value) : null;
      TextFlags prefixKind = TextFlags.Current;
      int length = path.Length;
      if (!IsLengthWithinLimit(length, windows))
         throw new TemplateException(ErrorCode.PathTooLong, path, null, null);
      /* Load first sections */
      fixed (char* chars = path) {
         ParsePrefix(chars, length, ref index, ref prefixChars, ref pendingSegments, ref prefixKind, windows);
         if (pendingSegments == 0) {
            bool atEnd = index >= length - 1;
            // As in ParsePath, a "./" prefix followed by more text is not emitted; root-like
            // prefixes get the Root marker and any other prefix gets First.
            if (prefixKind != TextFlags.Current | atEnd)
               segments[count++] = new PathSegment(prefixKind, 0, Alphabets.Take(path, 0, (uint)prefixChars),
                  (prefixKind & (TextFlags.Root | TextFlags.Home | TextFlags.DriveRelative | TextFlags.DriveRoot | TextFlags.UncRoot
                                 | TextFlags.DevicePath | TextFlags.ExtendedDrive | TextFlags.ExtendedUnc | TextFlags.Extended)) != 0
                     ? AccessMask2.Root : AccessMask2.First);
            // Text that is all prefix, such as "C:\" or ".", yields one segment.
            if (atEnd) return count;
         }
         int segmentStart = index + 1;
         int lastName = -1, previousName = -1;
         while (true) {
            while (true) {
               index++;
               // Unlike ParsePath, this loop checks the end before reading, so chars[length] is
               // never touched.
               if (index >= length) break;
               if (chars[index] == '\\' || chars[index] == '/') {
                  if (segmentStart < index) break;
                  segmentStart = index + 1;
               }
            }
            // The whole prefix, from offset 0 to just before the separator that closes its last
            // part, becomes one Root segment at index 0.
            if (pendingSegments > 0 && --pendingSegments == 0) {
               segments[count++] = new PathSegment(prefixKind, 0, Alphabets.Between(path, 0, index - 1), AccessMask2.Root);
            }
            else if (pendingSegments == 0) {
               // index is on the closing separator or at the end, so index - 1 is the inclusive
               // end that PathSegment expects.
               StringSegment text = new StringSegment(path, segmentStart, index - 1);
               TextFlags segmentKind = ClassifySegment(text, windows, true);
               // Tracks the positions of the last two Name segments found by this loop; a leading
               // name emitted as the prefix is not tracked.
               if ((segmentKind & TextFlags.Name) != 0) { previousName = lastName; lastName = count; }
               // The index passed is the slot number, so a segment in slot 0 derives the First
               // marker.
               segments[count] = new PathSegment(segmentKind, count, text, AccessMask2.None);
               count++;
            }
            segmentStart = index + 1;
            // Scanning continues only while text remains; with 40 segments stored and text still
            // left, it throws instead of writing past the buffer.
            if (segmentStart < length) {
               /* Prevent to over allocate the buffer. */
               if (count < 40) continue;
               throw new TemplateException(ErrorCode.TooManySegments, path, null, null);
            }
            break;
         }
         // Last and Previous replace whatever marker those names had. For example, in "a/b/c", "c"
         // gets Last and "b" gets Previous, while "a", emitted as the prefix, keeps First.
         if (lastName > -1) segments[lastName] = segments[lastName].WithMarker(AccessMask2.Last);
         if (previousName > -1) segments[previousName] = segments[previousName].WithMarker(AccessMask2.Previous);
         if (pendingSegments > 0)
            throw new TemplateException(ErrorCode.UnclosedPrefix, path, null, null);
      }
      return count;
   }

   /// <summary>
   /// In strict mode, empty, ".", Unix "~" and invalid volume segments throw; otherwise they map to
   /// Current, Home or Scheme. ".." is always Parent, "~" outside Unix style is a plain Name, and
   /// other text ending in ':', such as "C:" or "http:", is a Scheme.
   /// </summary>
   private static TextFlags ClassifySegment(StringSegment segment, bool? windows, bool strict) {
      if (segment.IsEmpty || StringSegment.EqualsChar(segment, '.')) {
         if (!strict) return TextFlags.Current;
         throw new TemplateException(ErrorCode.EmptySegment, null, null, null);
      }
      if (StringSegment.EqualsText(segment, "..")) return TextFlags.Parent;
      if (StringSegment.EqualsChar(segment, '~')) {
         if (windows == false) {
            if (!strict) return TextFlags.Home;
            throw new TemplateException(ErrorCode.HomeSegmentNotSupported, null, null, null);
         }
         return TextFlags.Name;
      }
      if (segment.LastChar == ':') {
         if (strict && (windows == false || segment.Length == 1))
            throw new TemplateException(ErrorCode.InvalidVolume, null, null, null);
         return TextFlags.Scheme;
      }
      return TextFlags.Name;
   }

   /// <summary>
   /// Built once per FsPath variable, sized by SegmentCount and filled by SplitSegments, so it
   /// relies on the two scans agreeing on the count; a path with no segments shares Array.Empty.
   /// </summary>
   private PathSegment[] Segments {
      get {
         if (segmentCache == null) {
            if (SegmentCount <= 0) segmentCache = Array.Empty<PathSegment>();
            else {
               segmentCache = new PathSegment[SegmentCount];
               Span<PathSegment> span = segmentCache.AsSpan();
               SplitSegments(RawPath, ref span, ActivePlatform);
            }
         }
         return segmentCache;
      }
   }

   /// <summary>
   /// Each of these properties calls EnsureParsed first, so reading any one of them triggers the
   /// parse.
   /// </summary>
   public TextFlags PathKind => EnsureParsed().kind;
   /// <summary>
   /// Returns the offset where the final segment starts, for example 4 for "abc/def".
   /// </summary>
   public ushort RootLength => EnsureParsed().lastSegmentStart;
   public StyleFlags Options => EnsureParsed().options;
   public int SegmentCount => EnsureParsed().segmentCount;
   public int ParentDepth => EnsureParsed().depth;
   private byte PrefixLength => EnsureParsed().prefixLength;
   /// <summary>
   /// Tests the parsed state without triggering a parse.
   /// </summary>
   public bool HasParsedKind => kind != TextFlags.None;
   /// <summary> Gets path of length. Return zero if this path not started with any assignment. </summary>
   public int TextLength => RawPath?.Length ?? 0;
   /// <summary> Returns this path as <see cref="ReadOnlySpan{T}"/>. </summary>
   public ReadOnlySpan<char> AsSpan => RawPath.AsSpan();
   public bool IsEmpty => string.IsNullOrEmpty(RawPath);
   public bool IsNotEmpty => !string.IsNullOrEmpty(RawPath);
   public bool IsRootSeparator => TextLength == 1 && (RawPath[0] == '/' || RawPath[0] == '\\');
   /// <summary>
   /// True for a lone separator, or when the prefix covers the whole text, as for "C:\" whose
   /// prefix length is 3.
   /// </summary>
   public bool IsRootOnly => !string.IsNullOrEmpty(RawPath) && (IsRootSeparator || !(PrefixLength < RawPath.Length));
   /// <summary>
   /// Empty paths count, as do paths with net depth 0 and no FullyQualified flag, such as "a/..".
   /// </summary>
   public bool IsCurrentRelative => IsEmpty || ParentDepth == 0 && HasNoRelativeFlag;
   public bool IsRootOrEmpty => IsEmpty || IsRootSeparator;
   public bool IsNamed => !IsEmpty && !IsRootSeparator;

   public FileName Volume {
      get {
         if (string.IsNullOrEmpty(RawPath)) return FileName.GetEmpty();
         // RootLength parses first, so the raw lastSegmentStart read below is already filled in.
         // Only a final segment classified as Name yields a file name; a trailing "..", "." or
         // volume yields the empty name.
         if (ClassifySegment(new StringSegment(RawPath, (int)RootLength), UsesBackslash, false) != TextFlags.Name)
            return FileName.GetEmpty();
         return FileName.FromPath(Alphabets.Tail(RawPath, lastSegmentStart));
      }
   }

   /// <summary>
   /// Classifies the final segment leniently, so a trailing ".." gives Parent and "a/b:" gives
   /// Scheme; empty text counts as Current.
   /// </summary>
   public TextFlags LastSegmentKind => !string.IsNullOrEmpty(RawPath)
      ? ClassifySegment(new StringSegment(RawPath, (int)RootLength), UsesBackslash, false)
      : TextFlags.Current;

   /// <summary>
   /// Takes the text before the final segment and drops the separator in front of it, so "a/b"
   /// gives "a". For a FullyQualified path with two segments, or one with a single Root segment,
   /// the separator is kept, so Unix "/x" gives "/". RootLength runs the parse before the raw
   /// fields are read.
   /// </summary>
   public ReadOnlySpan<char> DirectorySpan => !string.IsNullOrEmpty(RawPath) && RootLength != 0
      ? RawPath.AsSpan(0, RootLength - (IsRelativeFlagged && (segmentCount == 2 || segmentCount == 1 && kind == TextFlags.Root) ? 0 : 1))
      : default;

   /// <summary>
   /// The first PrefixLength characters, for example "C:\" from "C:\x"; empty when no prefix was
   /// measured.
   /// </summary>
   public ReadOnlySpan<char> ExtensionSpan => !string.IsNullOrEmpty(RawPath) && PrefixLength != 0
      ? RawPath.AsSpan(0, PrefixLength)
      : default;

   /// <summary>
   /// The ForwardSlash option, which ParsePath also sets under Unix style, selects the separator
   /// and ActivePlatform, and therefore how later splits treat backslashes and drive letters.
   /// </summary>
   public bool UsesBackslash => !FlagHelper.HasFlag(Options, StyleFlags.ForwardSlash);
   public bool IsDirectoryHint => FlagHelper.HasFlag(Options, StyleFlags.ForwardSlash);
   public bool IsAbsoluteDriveRoot => PathKind == TextFlags.DriveRoot;
   public bool IsDriveRelative => FlagHelper.HasFlag(Options, StyleFlags.TrailingSeparator);
   public bool IsAbsolute => FlagHelper.HasFlag(Options, StyleFlags.Directory) || IsWorkingDirectory;
   public bool IsRootedPath => FlagHelper.HasFlag(Options, StyleFlags.File);
   public bool HasNoRelativeFlag => !FlagHelper.HasFlag(Options, StyleFlags.FullyQualified);
   public bool IsRelativeFlagged => FlagHelper.HasFlag(Options, StyleFlags.FullyQualified);
   public bool HasSpecialFlags => FlagHelper.HasAnyFlag(Options, StyleFlags.FullyQualified | StyleFlags.PartiallyQualified);
   public bool IsRelativeRoot => IsRelativeFlagged && !(depth > 0);
   public string DirectorySeparator => !UsesBackslash ? "/" : "\\";
   public Priority7 ActivePlatform => !UsesBackslash ? Priority7.Unix : Priority7.Windows;
   /// <summary>
   /// The File flag gives File; the Directory flag or IsWorkingDirectory gives Directory; otherwise
   /// the format is None.
   /// </summary>
   public Level3 PathFormat => !IsRootedPath ? (!IsAbsolute ? Level3.None : Level3.Directory) : Level3.File;

   /// <summary>
   /// Windows and unknown styles allow MaxPathLength characters and Unix style allows 1016, so a
   /// 2000-character path passes only under the former.
   /// </summary>
   [MethodImpl(MethodImplOptions.AggressiveInlining)]
   public static bool IsLengthWithinLimit(int length, bool? windows) =>
      length <= (windows != false ? MaxPathLength : 1016);

   /// <summary>
   /// With only ReplaceSeparators, it swaps separators. With Normalize, it splits the text, removes
   /// each name cancelled by a following "..", and rejoins the rest with the style's separator, so
   /// "a\b\..\c" becomes "a", separator, "c". error stays None unless a ".." meets a root.
   /// </summary>
   public static string Canonicalize(string path, out ErrorCode error, OptionMode mode = OptionMode.ReplaceSeparators | OptionMode.Normalize,
                                     Priority7 style = Priority7.Default) {
      error = ErrorCode.None;
      if (string.IsNullOrEmpty(path)) return "";
      // With neither mode flag set, the text is returned untouched.
      if (!FlagHelper.HasAnyFlag(mode, OptionMode.ReplaceSeparators | OptionMode.Normalize)) return path;
      if ((mode & OptionMode.ReplaceSeparators) != 0 && (mode & OptionMode.Normalize) == 0) return ReplaceSeparators(path, style);
      if ((mode & OptionMode.Normalize) != 0) {
         char separator = FileAccessHelper.GetSeparatorChar(style, false);
         // Forty slots match the SplitSegments limit, so longer paths throw TooManySegments
         // instead of overrunning the buffer.
         Span<PathSegment> parsed = stackalloc PathSegment[40];
         // Splitting with a null style accepts both separators and both prefix syntaxes whatever
         // style was requested; the style only selects the output separator.
         int parsedCount = SplitSegments(path, ref parsed, null);
         // kept can never exceed parsedCount, because each input segment adds at most one entry.
         Span<PathSegment> kept = stackalloc PathSegment[parsedCount];
         int keptCount = 0;
         bool popRoot = (mode & OptionMode.PopRoot) != 0;
         for (int i = 0; i < parsedCount; i++) {
            PathSegment segment = parsed[i];
            // A ".." cancels the previous kept segment unless that one is also "..", so leading
            // parents such as those in "../../a" survive.
            if (segment.Kind == TextFlags.Parent && keptCount > 0 && kept[keptCount - 1].Kind != TextFlags.Parent) {
               // Without PopRoot, a ".." right after a root-like segment records
               // NormalizeAboveRoot and is kept; with PopRoot, the root itself is removed.
               if (!popRoot && (kept[keptCount - 1].Kind & (TextFlags.Root | TextFlags.Home | TextFlags.DriveRelative | TextFlags.DriveRoot
                                 | TextFlags.UncRoot | TextFlags.DevicePath | TextFlags.ExtendedDrive | TextFlags.ExtendedUnc | TextFlags.Extended)) != 0)
                  error = ErrorCode.NormalizeAboveRoot;
               else { keptCount--; continue; }
            }
            kept[keptCount++] = segment;
         }
         ReadOnlySpan<char> text = path.AsSpan();
         // text is non-empty here because empty input returned earlier.
         char last = text[text.Length - 1];
         bool trailing = last == '\\' || last == '/';
         // When everything is cancelled, "a/.." gives "" and "a/../" gives a single separator.
         if (keptCount == 0) {
            if (!trailing) return "";
            return FileAccessHelper.GetSeparatorString(style, false);
         }
         SpanWriter writer = default;
         int index = 0;
         while (index < keptCount) {
            PathSegment segment = kept[index++];
            writer.WriteSpan(text.Slice(segment.StartIndex, segment.Length));
            // Separators go between kept segments, and after the last one only when the input
            // ended with one, so "a/b/" keeps its trailing separator in the output style.
            if (trailing || index < keptCount) writer.WriteChar(separator);
         }
         return writer.Complete();
      }
      return path;
   }

   /// <summary>
   /// Backslashes become the style separator when it is not a backslash; otherwise forward slashes
   /// become backslashes.
   /// </summary>
   public static string ReplaceSeparators(string path, Priority7 style = Priority7.Default) {
      if (string.IsNullOrEmpty(path)) return "";
      var separator = FileAccessHelper.GetSeparatorChar(style, false);
      return separator != '\\' ? path.Replace('\\', separator) : path.Replace('/', separator);
   }

   [MethodImpl(MethodImplOptions.AggressiveInlining)]
   public static bool IsSeparatorChar(char value, Priority7 style = Priority7.Both) {
      if (value == '/' && FileAccessHelper.IsUnixStyle(style) != false) return true;
      if (value == '\\') return FileAccessHelper.IsWindowsStyle(style) != false;
      return false;
   }

   [MethodImpl(MethodImplOptions.AggressiveInlining)]
   public static bool StartsWithSeparator(string path, Priority7 style = Priority7.Both) =>
      path?.Length > 0 && IsSeparatorChar(path[0], style);

   /// <summary>
   /// A path already starting with a separator of the style is returned unchanged. Otherwise,
   /// leading separators of both kinds are trimmed and one style separator is put in front.
   /// </summary>
   public static string EnsureLeadingSeparator(string path, Priority7 style, bool whenEmpty = false) {
      if (!string.IsNullOrEmpty(path))
         return IsSeparatorChar(path[0], style) ? path
                : FileAccessHelper.GetSeparatorString(style, false) + path.TrimStart(SeparatorSets[3]);
      return whenEmpty ? FileAccessHelper.GetSeparatorString(style, false) : "";
   }

   [MethodImpl(MethodImplOptions.AggressiveInlining)]
   public static bool EndsWithSeparator(string path, Priority7 style = Priority7.Both) =>
      path?.Length > 0 && IsSeparatorChar(path[path.Length - 1], style);

   /// <summary>
   /// Either separator counts as already present, and the default separator added is the platform's
   /// DirectorySeparatorText. Empty input gives "" unless whenEmpty asks for a lone separator.
   /// </summary>
   public static string EnsureTrailingSeparator(string path, bool whenEmpty = false, string separator = null) {
      if (!string.IsNullOrEmpty(path))
         return IsSeparatorChar(path[path.Length - 1], Priority7.Both) ? path : path + (separator ?? DirectorySeparatorText);
      return whenEmpty ? separator ?? DirectorySeparatorText : "";
   }

   /// <summary>
   /// Removes every trailing separator in the set at index (int)style, so the style's numeric value
   /// must fall within the four SeparatorSets entries.
   /// </summary>
   public static string TrimTrailingSeparators(string path, Priority7 style = Priority7.Both) =>
      !string.IsNullOrEmpty(path) ? path.TrimEnd(SeparatorSets[(int)style]) : "";

   [MethodImpl(MethodImplOptions.AggressiveInlining)]
   public static bool IsInvalidPathChar(char value) => Alphabets.IsAsciiLetter(value);

   /// <summary>
   /// True for a leading separator of either kind, or a leading '~' unless the style is definitely
   /// not Unix. Under Windows-compatible styles it is also true for a first character that passes
   /// IsInvalidPathChar (an ASCII-letter test) followed by ':', as in "C:".
   /// </summary>
   public static bool IsDriveRooted(string path, Priority7 style = Priority7.Default) {
      if (path?.Length > 0) {
         if (!IsSeparatorChar(path[0], Priority7.Both)) {
            if (FileAccessHelper.IsUnixStyle(style) == false || path[0] != '~') {
               if (path.Length > 1 && FileAccessHelper.IsWindowsStyle(style) != false && IsInvalidPathChar(path[0]))
                  return path[1] == ':';
               return false;
            }
         }
         return true;
      }
      return false;
   }

   public static bool IsPartiallyQualified(string path, Priority7 style = Priority7.Default) {
      if (path?.Length > 0) {
         // Path.IsPathFullyQualified follows the running operating system; when it answers no,
         // Unix-compatible styles still report true for a leading separator or '~'.
         if (!Path.IsPathFullyQualified(path))
            return FileAccessHelper.IsUnixStyle(style) != false && (IsSeparatorChar(path[0], Priority7.Both) || path[0] == '~');
         return true;
      }
      return false;
   }

   [MethodImpl(MethodImplOptions.AggressiveInlining)]
   public static bool IsSeparatorSpan(ReadOnlySpan<char> text, Priority7 style = Priority7.Both) =>
      text.Length == 1 && (text[0] == '/' && FileAccessHelper.IsUnixStyle(style) != false
                           || text[0] == '\\' && FileAccessHelper.IsWindowsStyle(style) != false);

   [MethodImpl(MethodImplOptions.AggressiveInlining)]
   public static bool IsEmptyOrSeparator(ReadOnlySpan<char> text, Priority7 style = Priority7.Both) =>
      text.IsEmpty || IsSeparatorSpan(text, style);

   /// <summary>
   /// Scans back to the last separator of either kind and returns the text after it. With no
   /// separator, index ends at -1 and the whole string is returned; "a/" gives an empty segment at
   /// offset 2.
   /// </summary>
   public static unsafe StringSegment GetLastSegment(string path) {
      if (StringExtensions.IsEmpty(path)) return StringSegment.FromString(path);
      int index = path.Length;
      fixed (char* chars = path) {
         while (index-- > 0) {
            if (chars[index] == '/' || chars[index] == '\\') break;
         }
      }
      return new StringSegment(path, index + 1);
   }

   /// <summary>
   /// Joins two strings at one seam. An empty side returns the other, with a separator added only
   /// when addSeparator is set. The style separator is written only when neither side supplies one.
   /// </summary>
   public static string CombinePaths(string first, string second, bool addSeparator = false, bool collapse = true, Priority7 style = Priority7.Default) {
      if (string.IsNullOrEmpty(first) && string.IsNullOrEmpty(second))
         return addSeparator ? FileAccessHelper.GetSeparatorString(style, false) : "";
      if (string.IsNullOrEmpty(second)) {
         if (!addSeparator) return first;
         return IsSeparatorChar(first[first.Length - 1], Priority7.Both) ? first : first + FileAccessHelper.GetSeparatorString(style, false);
      }
      if (string.IsNullOrEmpty(first)) {
         if (!addSeparator) return second;
         return IsSeparatorChar(second[0], Priority7.Both) ? second : FileAccessHelper.GetSeparatorString(style, false) + second;
      }
      bool firstEnds = IsSeparatorChar(first[first.Length - 1], Priority7.Both);
      bool secondStarts = IsSeparatorChar(second[0], Priority7.Both);
      // The capacity covers both strings plus one inserted separator, the largest output of any
      // branch.
      var writer = new SpanWriter(first.Length + second.Length + 1);
      if (firstEnds) {
         writer.WriteString(first);
         // When both sides bring a separator to the seam and collapse is on, the leading
         // characters counted by IndexOfSeparatorFrom are skipped from second; without collapse,
         // second is written whole.
         if (collapse & secondStarts) writer.WriteSpan(second.AsSpan().Slice(IndexOfSeparatorFrom(second, Pip.Start)));
         else writer.WriteString(second);
      }
      else if (secondStarts) {
         writer.WriteString(first);
         // Starting the slice one position earlier keeps one of second's leading characters as the
         // joint.
         writer.WriteSpan(second.AsSpan().Slice(IndexOfSeparatorFrom(second, Pip.Start) - 1));
      }
      else {
         // Neither side has a separator, so the style separator is inserted, and "a" with "b"
         // becomes "a", separator, "b".
         writer.WriteString(first);
         writer.WriteChar(FileAccessHelper.GetSeparatorChar(style, false));
         writer.WriteString(second);
      }
      return writer.Complete();
   }

   /// <summary>
   /// A current-relative side is neutral, and the other path is returned as it is. A second path
   /// carrying either qualification flag cannot be appended and gives InvalidJoin. Otherwise the
   /// texts are joined with a separator, normalized, and given second's format and slash hint, so
   /// "a" plus "b/c" becomes "a", "b", "c" in the style's separators. On failure, result stays
   /// first.
   /// </summary>
   public static bool TryCombine(FsPath first, FsPath second, out FsPath result, out ErrorCode error, Priority7 style = Priority7.Default) {
      result = first;
      error = ErrorCode.None;
      if (first.IsCurrentRelative) { result = second; return true; }
      if (second.IsCurrentRelative) return true;
      if (second.HasSpecialFlags) { error = ErrorCode.InvalidJoin; return false; }
      string combined = Canonicalize(EnsureTrailingSeparator(first.RawPath, false, null) + second.RawPath, out error,
                                     OptionMode.ReplaceSeparators | OptionMode.Normalize, style);
      if (error != ErrorCode.None) return false;
      result = new FsPath(combined, second.PathFormat, second.IsDirectoryHint);
      return true;
   }

   public static int CountSeparators(string path) {
      if (string.IsNullOrEmpty(path)) return 0;
      int count = 0;
      ReadOnlySpan<char> text = path.AsSpan();
      for (int i = 0; i < text.Length; i++) {
         char value = text[i];
         if (value == '/' || value == '\\') count++;
      }
      return count;
   }

   public static int IndexOfSeparatorFrom(string path, Pip from) => StringExtensions.CountTrimmed(path, from, '/', '\\');

   /// <summary>
   /// Replaces the Directory and File flags with Directory while keeping the text and parse
   /// results; a path where IsAbsolute already holds is returned unchanged.
   /// </summary>
   public FsPath ToAbsolute() => !IsAbsolute
      ? new FsPath(this, FlagHelper.AddFlag(FlagHelper.RemoveFlags(options, StyleFlags.Directory | StyleFlags.File), StyleFlags.Directory), null)
      : this;

   public FsPath ToRooted() => !IsRootedPath
      ? new FsPath(this, FlagHelper.AddFlag(FlagHelper.RemoveFlags(options, StyleFlags.Directory | StyleFlags.File), StyleFlags.File), null)
      : this;

   /// <summary>
   /// File sets the File flag, Directory sets the Directory flag and None clears both; the text and
   /// parse results are kept.
   /// </summary>
   public FsPath WithFormat(Level3 format) => PathFormat != format
      ? new FsPath(this, FlagHelper.SetFlagIf(FlagHelper.SetFlagIf(FlagHelper.RemoveFlags(options, StyleFlags.Directory | StyleFlags.File),
                                                                   format == Level3.File, StyleFlags.File),
                                              format == Level3.Directory, StyleFlags.Directory), null)
      : this;

   public FsPath StripTrailingSeparator(Priority7 style = Priority7.Both, bool keepRoot = false) {
      if (IsEmpty) return this;
      // A lone separator becomes EmptyPath unless keepRoot asks to keep it.
      if (IsSeparatorSpan(AsSpan, style)) return keepRoot ? this : EmptyPath;
      // An unparsed path without keepRoot is rebuilt from text with all trailing separators
      // trimmed, and is parsed again on use.
      if (!(HasParsedKind | keepRoot)) return new FsPath(TrimTrailingSeparators(RawPath, style), PathFormat, false);
      // Otherwise Options parses if needed and the TrailingSeparator flag decides; without that
      // flag the path is unchanged.
      if ((Options & StyleFlags.TrailingSeparator) == 0) return this;
      // Exactly one trailing character is dropped, and the old parse results are kept with the
      // flag cleared.
      if (!IsRootOnly)
         return new FsPath(this, options & ~StyleFlags.TrailingSeparator, RawPath.Substring(0, RawPath.Length - 1));
      // Root-only text such as "C:\" becomes a freshly parsed "C:" unless keepRoot is set.
      if (!keepRoot) return new FsPath(RawPath.Substring(0, RawPath.Length - 1));
      return this;
   }

   public bool StartsWithPath(FsPath other, StringComparison? comparison = null, Priority7 style = Priority7.Windows) =>
      MatchPath(other, PathMatchMode.Prefix, comparison, style);

   public FsPath Join(string part, Level3? format = null, bool strict = false) => JoinSpan(part.AsSpan(), format, strict);

   /// <summary>
   /// A null format becomes the default Level3 value instead of inheriting this path's format,
   /// while the slash hint is inherited.
   /// </summary>
   public FsPath JoinSpan(ReadOnlySpan<char> part, Level3? format = null, bool strict = false) {
      // An empty part changes only the format, and only when one is given.
      if (part.IsEmpty) return format.HasValue ? WithFormat(format.Value) : this;
      // strict rejects appending to a path that carries the File option.
      if (IsRootedPath && strict)
         throw new TemplateException(ErrorCode.SchemeAppend, RawPath, null, null);
      Level3 target = format.GetValueOrDefault();
      // With the TrailingSeparator option set, the part's leading separators are trimmed and it is
      // appended directly, so "a/" plus "/b" gives "a/b".
      if (IsDriveRelative)
         return new FsPath(StringExtensions.AppendSpan(RawPath, part.TrimStart("\\/".AsSpan())), target, IsDirectoryHint);
      // A part that does not start with a separator gets this path's separator first, so "a" plus
      // "b" gives "a\b" when backslashes are in use.
      if (!StringExtensions.StartsWithAnyChar(part, '\\', '/'))
         return new FsPath(RawPath + StringExtensions.AppendSpan(DirectorySeparator, part), target, IsDirectoryHint);
      // A part that already starts with a separator is appended as it is.
      return new FsPath(StringExtensions.AppendSpan(RawPath, part), target, IsDirectoryHint);
   }

   /// <summary>
   /// The new prefix is followed by this path's separator unless it already ends in one. A path
   /// with either qualification flag throws when strict is set; otherwise its first PrefixLength
   /// characters are dropped and only the rest follows the new prefix.
   /// </summary>
   public FsPath PrependTo(string prefix, Level3 format = Level3.None, bool strict = true) {
      if (StringExtensions.IsEmpty(prefix)) return WithFormat(format);
      if (HasSpecialFlags) {
         if (strict) throw new TemplateException(ErrorCode.SchemePrepend, RawPath, null, null);
         return new FsPath(string.Concat(prefix, StringExtensions.EndsWithAnyChar(prefix, '\\', '/') ? "" : DirectorySeparator,
                                         PrefixLength < RawPath.Length ? Alphabets.Tail(RawPath, PrefixLength).ToString() : ""),
                           format, IsDirectoryHint);
      }
      return new FsPath(string.Concat(prefix, StringExtensions.EndsWithAnyChar(prefix, '\\', '/') ? "" : DirectorySeparator, RawPath),
                        format, IsDirectoryHint);
   }

   /// <summary>
   /// A whole range returns this path, while an unresolvable range or an empty path gives
   /// EmptyPath; results always have format None and this path's slash hint.
   /// </summary>
   public FsPath Slice2(IndexRange<int> range) {
      if (range.IsWhole) return this;
      EnsureParsed();
      if (IsEmpty || !range.TryResolve(segmentCount, out int first, out int last, out int length)) return EmptyPath;
      // The last segment alone is cut from lastSegmentStart without splitting, so "a/b/c" gives
      // "c".
      if (length == 1 && first == segmentCount - 1)
         return new FsPath(RawPath.Substring(lastSegmentStart), Level3.None, IsDirectoryHint);
      // Everything except the last segment ends just before that segment's separator, so "a/b/c"
      // gives "a/b".
      if (segmentCount > 1 && first == 0 && last == segmentCount - 2)
         return new FsPath(RawPath.Substring(0, lastSegmentStart - 1), Level3.None, IsDirectoryHint);
      // Other ranges are split into a stack buffer, and the text runs from the first segment's
      // start through the last one's inclusive end, keeping the original separators.
      Span<PathSegment> parsed = stackalloc PathSegment[40];
      SplitSegments(RawPath, ref parsed, ActivePlatform);
      return SliceBetween(RawPath, parsed[first], parsed[last], Level3.None, IsDirectoryHint);
   }

   public FsPath SegmentsFrom(int start) => Slice2(IndexRange<int>.StartingAt(start, null));

   public FsPath SegmentsFromEnd(int count) => Slice2(IndexRange<int>.StartingAt(-(count + 1), null));

   private static FsPath SliceBetween(string path, PathSegment first, PathSegment last, Level3 format = Level3.None, bool forwardSlash = false) =>
      new FsPath(new StringSegment(path, (int)first.StartIndex, (int)last.EndIndex).ToString(), format, forwardSlash);

   /// <summary>
   /// A path where IsRelativeRoot holds cannot go higher: it throws AboveRoot unless allowAboveRoot
   /// is set, in which case it is returned unchanged.
   /// </summary>
   public FsPath GetParent(bool allowAboveRoot = true, bool keepEmpty = false) {
      if (IsRelativeRoot) {
         if (!allowAboveRoot) throw new TemplateException(ErrorCode.AboveRoot, RawPath, null, null);
         return this;
      }
      if (SegmentCount > 0) {
         var last = LastSegmentKind;
         // A final name or scheme is cut off through ContainingDirectory.
         if (last == TextFlags.Name || last == TextFlags.Scheme) return ContainingDirectory;
      }
      // Other endings, such as "..", get a parent step appended through Join in Directory format,
      // unless the path is empty and keepEmpty is set.
      if (!(IsEmpty & keepEmpty)) return Join(".." + DirectorySeparator, Level3.Directory, false);
      return this;
   }

   /// <summary>
   /// Combines this path's parent with other, so "a/b" with "c" gives "a" joined with "c"; when
   /// TryCombine refuses, other is returned unchanged.
   /// </summary>
   public FsPath RelativeTo(FsPath other, Priority7? style = null) =>
      TryCombine(ParentPath, other, out FsPath combined, out _, style ?? ActivePlatform) ? combined : other;

   /// <summary>
   /// Without the FullyQualified flag, the path is first combined with origin's parent, and a
   /// result equal to the input throws AmbiguousRebase. With relative set, the result is then
   /// rewritten relative to target's parent.
   /// </summary>
   public FsPath RebaseOnto(FsPath origin, FsPath target, bool relative = true, Priority7? style = null) {
      var result = this;
      if (HasNoRelativeFlag) {
         result = origin.RelativeTo(this, style);
         if (AreEqual(result, this))
            throw new TemplateException(ErrorCode.AmbiguousRebase, ToRawString(this), null, null);
      }
      if (!relative) return result;
      return result.RelativePathFrom(target.ParentPath, out _);
   }

   /// <summary>
   /// Matches copies of both paths segment by segment and splits this path into the shared base,
   /// returned through common, and the remainder, returned as the result. Empty input, or a match
   /// result of 0, gives back this path. When mode asks for separator replacement or normalizing,
   /// it gives the reworked copy instead.
   /// </summary>
   public FsPath SplitCommonBase(FsPath other, out FsPath common, StringComparison? comparison = null, Priority7 style = Priority7.Windows,
                                 OptionMode mode = OptionMode.None) {
      common = EmptyPath;
      if (IsEmpty || other.IsEmpty) {
         if (!FlagHelper.HasAnyFlag(mode, OptionMode.ReplaceSeparators | OptionMode.Normalize)) return this;
         return FromString(Canonicalize(ToRawString(this), out _, mode, style));
      }
      FsPath self = this;
      FsPath target = other;
      if (MatchSegments(ref self, ref target, out PathSegment lastCommon, out _, out PathSegment firstDistinct, out _, comparison, style, mode) == 0) {
         if (!FlagHelper.HasAnyFlag(mode, OptionMode.ReplaceSeparators | OptionMode.Normalize)) return this;
         return self;
      }
      // common runs from offset 0 through the inclusive end of the last shared segment.
      common = new FsPath(new StringSegment(self.RawPath, 0, (int)lastCommon.EndIndex).ToString(), Level3.None, self.IsDirectoryHint);
      // When no differing segment remains, the remainder is EmptyPath.
      if (!firstDistinct.IsNonEmpty) return EmptyPath;
      return new FsPath(new StringSegment(self.RawPath, (int)firstDistinct.StartIndex).ToString(), Level3.None, self.IsDirectoryHint);
   }

   /// <summary>
   /// Applies only when the FullyQualified flag is set; other paths return unchanged with related
   /// false. One ParentDirectoryPrefix is emitted for each segment left in base after the shared
   /// part, followed by this path's own remainder. For example, if base keeps two segments and this
   /// path keeps "x", the result is "../../x" in the platform separator.
   /// </summary>
   public FsPath RelativePathFrom(FsPath basePath, out bool related) {
      related = false;
      if (HasNoRelativeFlag) return this;
      var remainder = basePath.SplitCommonBase(this, out FsPath common, null, Priority7.Windows, OptionMode.None);
      related = !common.IsEmpty;
      if (!related) return this;
      var rest = SplitCommonBase(basePath, out _, null, Priority7.Windows, OptionMode.None);
      return ConcatStringAndPath(StringExtensions.Repeat(ParentDirectoryPrefix, remainder.SegmentCount), rest);
   }

   /// <summary>
   /// A path with at most one segment has no directory part.
   /// </summary>
   public FsPath DirectoryPart => SegmentCount <= 1 ? EmptyPath : ContainingDirectory;

   /// <summary>
   /// A final segment ending in ':' yields File format, and any other final segment yields
   /// Directory.
   /// </summary>
   private FsPath ContainingDirectory => new FsPath(DirectorySpan.ToString(),
                                                    LastSegmentKind == TextFlags.Scheme ? Level3.File : Level3.Directory, IsDirectoryHint);

   public FsPath ParentPath => GetParent(true, false);

   int IReadOnlyCollection<PlaceholderSpan>.Count => SegmentCount;
   int IReadOnlyCollection<string>.Count => SegmentCount;

   /// <summary>
   /// Bounds are checked against SegmentCount before the lazy segment cache is built or read.
   /// </summary>
   public PlaceholderSpan this[int index] {
      get {
         if (index >= 0 && index < SegmentCount) return Segments[index].ToItem(this);
         throw new IndexOutOfRangeException();
      }
   }

   string IReadOnlyList<string>.this[int index] => this[index].ToString();

   /// <summary>
   /// Each call returns a boxed SegmentEnumerator, which splits the path again.
   /// </summary>
   IEnumerator<PlaceholderSpan> IEnumerable<PlaceholderSpan>.GetEnumerator() => new SegmentEnumerator(this);
   IEnumerator<string> IEnumerable<string>.GetEnumerator() => new SegmentEnumerator(this);
   IEnumerator IEnumerable.GetEnumerator() => new SegmentEnumerator(this);

   [MethodImpl(MethodImplOptions.AggressiveInlining)]
   public override string ToString() => RawPath ?? "";
   [MethodImpl(MethodImplOptions.AggressiveInlining)]
   public override bool Equals(object obj) => obj is FsPath other && other.Equals(this);
   /// <summary>
   /// Hashing through the same comparer as Equals keeps paths that differ only in separators, or
   /// only in case on case-insensitive platforms, on one hash; a default path hashes to 0.
   /// </summary>
   [MethodImpl(MethodImplOptions.AggressiveInlining)]
   public override int GetHashCode() => PathEqualityComparer.GetHashCode(RawPath);

   public bool Equals(string other) => PathEqualityComparer.Equals(RawPath, other);
   public bool Equals(FsPath other) => PathEqualityComparer.Equals(RawPath, other.RawPath);
   public bool Equals(ReadOnlySpan<char> other) => PathEqualityComparer.Equals(RawPath.AsSpan(), other);

   public int CompareTo(string other) => PathEqualityComparer.Compare(RawPath, other);
   public int CompareTo(FsPath other) => PathEqualityComparer.Compare(RawPath, other.RawPath);
   public int CompareTo(ReadOnlySpan<char> other) => PathEqualityComparer.Compare(RawPath.AsSpan(), other);
   /// <summary>
   /// The object comparer accepts a string or an FsPath on the right and treats any other object as
   /// null.
   /// </summary>
   int IComparable.CompareTo(object obj) => ((IComparer)PathEqualityComparer).Compare(RawPath, obj);

   /// <summary>
   /// The constructor only stores the text, so path syntax errors surface later, as a
   /// TemplateException from the first property that parses.
   /// </summary>
   public static FsPath Parse(string text, IFormatProvider provider) => new FsPath(text);

   /// <summary>
   /// Any exception from construction is caught and reported as false with EmptyPath.
   /// </summary>
   public static bool TryParse(string text, IFormatProvider provider, out FsPath result) {
      result = EmptyPath;
      try { result = new FsPath(text); return true; }
      catch { }
      return false;
   }

   public string ToString(string format, IFormatProvider provider) => RawPath ?? "";

   /// <summary>
   /// Format and provider are ignored. Empty text succeeds with nothing written, and a destination
   /// that is too short fails with charsWritten 0.
   /// </summary>
   public bool TryFormat(Span<char> destination, out int charsWritten, ReadOnlySpan<char> format, IFormatProvider provider) {
      var text = RawPath.AsSpan();
      charsWritten = 0;
      if (text.IsEmpty) return true;
      if (destination.Length < text.Length) return false;
      charsWritten = text.Length;
      text.CopyTo(destination);
      return true;
   }

   [MethodImpl(MethodImplOptions.AggressiveInlining)]
   public static FsPath FromString(string path) => new FsPath(path);
   [MethodImpl(MethodImplOptions.AggressiveInlining)]
   public static string ToRawString(FsPath path) => path.RawPath ?? "";
   /// <summary> Converts <see cref="FileInfo"/> type to <see cref="FsPath"/>. </summary>
   [MethodImpl(MethodImplOptions.AggressiveInlining)]
   public static FsPath FromFile(FileInfo file) => new FsPath(file);
   [MethodImpl(MethodImplOptions.AggressiveInlining)]
   public static FsPath FromNode(FileEntry entry) => new FsPath(entry);
   /// <summary> Converts <see cref="DirectoryInfo"/> type to <see cref="FsPath"/>. </summary>
   [MethodImpl(MethodImplOptions.AggressiveInlining)]
   public static FsPath FromDirectory(DirectoryInfo directory) => new FsPath(directory);
   [MethodImpl(MethodImplOptions.AggressiveInlining)]
   public static FsPath FromDirectoryPath(PhysicalDirectory directory) => new FsPath(directory);
   /// <summary> Converts <see cref="Environment.SpecialFolder"/> type to <see cref="FsPath"/>. </summary>
   [MethodImpl(MethodImplOptions.AggressiveInlining)]
   public static FsPath FromSpecialFolder(Environment.SpecialFolder folder) =>
      new FsPath(Environment.GetFolderPath(folder), Level3.Directory, false);

   /// <summary>
   /// An empty path is replaced by the segment's text, while an empty segment leaves a non-empty
   /// path as it is; JoinSpan and JoinStringPart below follow the same rules.
   /// </summary>
   public static FsPath JoinSegment(FsPath path, StringSegment segment) {
      if (!path.IsEmpty) {
         if (!segment.IsEmpty) return path.JoinSpan(StringSegment.ToSpan(segment), null, false);
         return path;
      }
      return new FsPath(segment.ToString());
   }

   public static FsPath JoinSpan(FsPath path, ReadOnlySpan<char> part) {
      if (!path.IsEmpty) {
         if (!part.IsEmpty) return path.JoinSpan(part, null, false);
         return path;
      }
      return new FsPath(part.ToString());
   }

   public static FsPath JoinStringPart(FsPath path, string part) {
      if (!path.IsEmpty) {
         if (!string.IsNullOrEmpty(part)) return path.Join(part, null, false);
         return path;
      }
      return new FsPath(part);
   }

   public static FsPath JoinEntry(FsPath path, FileName name) {
      if (!path.IsEmpty) {
         if (!name.Path.IsEmpty) {
            // Only names whose IsAbsolute is true are appended; any other non-empty name throws
            // EntryNotRelative.
            if (name.IsAbsolute) return path.JoinSpan(StringSegment.ToSpan(name.Path), null, false);
            throw new TemplateException(ErrorCode.EntryNotRelative, null, null, null);
         }
         return path;
      }
      return new FsPath(name.ToString());
   }

   public static FsPath PrependString(string prefix, FsPath path) {
      if (!string.IsNullOrEmpty(prefix)) {
         if (!path.IsEmpty) return path.PrependTo(prefix, Level3.None, false);
         return new FsPath(prefix);
      }
      return path;
   }

   /// <summary>
   /// Delegates to PrependTo without strict, so a second path carrying a qualification flag loses
   /// its first PrefixLength characters.
   /// </summary>
   public static FsPath ConcatPaths(FsPath first, FsPath second) {
      if (!first.IsEmpty) {
         if (!second.IsEmpty) return second.PrependTo(first.RawPath, Level3.None, false);
         return first;
      }
      return second;
   }

   public static FsPath TakeSegments(FsPath path, int count) =>
      count > 0 ? path.Slice2(IndexRange<int>.Counting(count, 0)) : EmptyPath;

   public static FsPath TakeLastSegments(FsPath path, int count) =>
      count > 0 ? path.Slice2(IndexRange<int>.Counting(count, -1)) : EmptyPath;

   public static FsPath SkipSegments(FsPath path, int count) => path.SegmentsFrom(count);

   public static FsPath SkipLastSegments(FsPath path, int count) => path.SegmentsFromEnd(count);

   /// <summary>
   /// Plain concatenation with no separator inserted, unlike PrependString; RelativePathFrom relies
   /// on this, since its prefix already ends in a separator.
   /// </summary>
   public static FsPath ConcatStringAndPath(string prefix, FsPath path) {
      if (!StringExtensions.IsEmpty(prefix)) {
         if (!path.IsEmpty) return new FsPath(prefix + path.RawPath);
         return new FsPath(prefix ?? "");
      }
      return path;
   }

   /// <summary>
   /// Plain concatenation as well, so suffix must supply any separator itself.
   /// </summary>
   public static FsPath AppendString(FsPath path, string suffix) {
      if (!path.IsEmpty) {
         if (!StringExtensions.IsEmpty(suffix)) return new FsPath(path.RawPath + suffix);
         return path;
      }
      return new FsPath(suffix ?? "");
   }

   [MethodImpl(MethodImplOptions.AggressiveInlining)]
   public static bool AreEqual(FsPath left, FsPath right) => left.Equals(right);

   [MethodImpl(MethodImplOptions.AggressiveInlining)]
   public static bool AreNotEqual(FsPath left, FsPath right) => !left.Equals(right);

   [MethodImpl(MethodImplOptions.AggressiveInlining)]
   public static bool EqualsText(FsPath left, string right) => left.Equals(right);

   [MethodImpl(MethodImplOptions.AggressiveInlining)]
   public static bool NotEqualsText(FsPath left, string right) => !left.Equals(right);

   [MethodImpl(MethodImplOptions.AggressiveInlining)]
   public static bool TextEquals(string left, FsPath right) => right.Equals(left);

   [MethodImpl(MethodImplOptions.AggressiveInlining)]
   public static bool TextNotEquals(string left, FsPath right) => !right.Equals(left);

   /// <summary>
   /// Fields are assigned in dependency order: both comparers exist before PathEqualityComparer
   /// picks one, DirectorySeparatorText comes before ParentDirectoryPrefix, and the platform
   /// separator comes before SeparatorSets. A field read before its assignment here would still be
   /// null or default.
   /// </summary>
   static FsPath() {
      ReservedNames = new string[] {
         Strings.Lookup(""), Strings.Lookup(""), Strings.Lookup(""), Strings.Lookup(""), Strings.Lookup(""), Strings.Lookup(""),
         Strings.Lookup(""), Strings.Lookup(""), Strings.Lookup(""), Strings.Lookup(""), Strings.Lookup(""), Strings.Lookup(""),
         Strings.Lookup(""), Strings.Lookup(""), Strings.Lookup(""), Strings.Lookup(""), Strings.Lookup(""), Strings.Lookup(""),
         Strings.Lookup(""), Strings.Lookup(""), Strings.Lookup(""), Strings.Lookup("")
      };
      InvalidNameChars = new char[] { '<', '>', ':', '|', '"', '?', '*', '\0', '/', '\\' };
      char[] systemChars = Path.GetInvalidPathChars();
      StrictInvalidPathChars = [.. systemChars, '<', '>', '"', '?', '*'];
      SeparatorChars = "\\/".ToCharArray();
      LookupChars = Strings.Lookup("").ToCharArray();
      // Every platform except Windows is treated as case-sensitive, which drives all the casing
      // choices below.
      IsCaseSensitive = !PlatformInfo.IsWindows;
      OrdinalComparer = StringComparer.Ordinal;
      IgnoreCaseComparer = StringComparer.OrdinalIgnoreCase;
      PathComparison = IsCaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
      PathRegexOptions = IsCaseSensitive ? RegexOptions.None : RegexOptions.IgnoreCase;
      PathMatchCasing = IsCaseSensitive ? MatchCasing.CaseSensitive : MatchCasing.CaseInsensitive;
      OrdinalPathComparer = new SpanPathComparer<OrdinalCharComparer>();
      IgnoreCasePathComparer = new SpanPathComparer<IgnoreCaseCharComparer>();
      PathEqualityComparer = IsCaseSensitive ? OrdinalPathComparer : IgnoreCasePathComparer;
      PlatformStringComparer = IsCaseSensitive ? OrdinalComparer : IgnoreCaseComparer;
      DirectorySeparatorText = new string(Path.DirectorySeparatorChar, 1);
      DirectorySeparatorChar = Path.DirectorySeparatorChar;
      ParentDirectoryPrefix = ".." + DirectorySeparatorText;
      EmptyPath = new FsPath("");
      PlatformStyle = PlatformInfo.IsWindows ? Priority7.Windows : Priority7.Unix;
      PlatformSeparatorText = PlatformInfo.IsWindows ? "\\" : "/";
      PlatformSeparatorChar = PlatformInfo.IsWindows ? '\\' : '/';
      SeparatorSets = new char[][] { new[] { PlatformSeparatorChar }, new[] { '\\' }, new[] { '/' }, new[] { '\\', '/' } };
      MaxPathLength = 32767;
      // The effective limit is 32767 on Windows, 1016 on macOS and 4096 elsewhere.
      PlatformMaxPathLength = PlatformInfo.IsWindows ? MaxPathLength : PlatformInfo.IsMacOS ? 1016 : 4096;
      SystemInvalidPathChars = Path.GetInvalidPathChars();
      // Uses PathSegment's shared current-directory segment as the only entry.
      RootSegments = new List<PathSegment> { PathSegment.CurrentSegment };
   }
}
