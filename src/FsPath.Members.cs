using System;
using System.Runtime.CompilerServices;

public partial struct FsPath {
   FsPath IValueSource4<FsPath>.Source => this;

   public partial struct SegmentEnumerator {
      /// <summary>The segment the enumerator stands on.</summary>
      public PlaceholderSpan Current {
         [MethodImpl(MethodImplOptions.AggressiveInlining)]
         get => cursor.CurrentRef.ToItem(path);
      }
   }
}

public partial struct FsPath {
   /// <summary>
   /// Whether this path is the other path (Exact) or begins with all of its segments (Prefix); separators of
   /// either kind that the style allows count as the same, trailing separators are not compared.
   /// </summary>
   private bool MatchPath(FsPath other, PathMatchMode mode, StringComparison? comparison, Priority7 style) {
      string self = TrimTrailingSeparators(ReplaceSeparators(RawPath ?? "", style), style);
      string start = TrimTrailingSeparators(ReplaceSeparators(other.RawPath ?? "", style), style);
      StringComparison compare = comparison ?? Comparison;
      if (mode == PathMatchMode.Exact || self.Length == start.Length) return string.Equals(self, start, compare);
      if (start.Length == 0) return mode == PathMatchMode.Prefix;
      return self.Length > start.Length && self.StartsWith(start, compare)
             && (IsSeparatorChar(self[start.Length], style) || IsSeparatorChar(start[start.Length - 1], style));
   }
}

public partial struct FsPath {
   /// <summary>How paths compare on this platform.</summary>
   public static StringComparison Comparison => PathComparison;

   public static StringComparison TextComparison => PathComparison;

   /// <summary>How names of entries compare on this platform.</summary>
   public static StringComparison NameComparison => PathComparison;

   public static bool PlatformCaseSensitive => IsCaseSensitive;

   public static bool DefaultCaseSensitive => IsCaseSensitive;

   /// <summary>The separator style of this platform.</summary>
   public static Priority7 DefaultStyle => PlatformStyle;

   /// <summary>Both directory separators.</summary>
   public static char[] Separators => SeparatorChars;

   public static char[] PathChars => SeparatorChars;
}
