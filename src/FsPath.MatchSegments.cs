using System;

public partial struct FsPath {
   /// <summary>
   /// Compares two paths segment by segment from the start (after canonicalizing them when <paramref name="mode"/> asks so)
   /// and returns how many leading segments they share; gives the last shared and the first differing segment of each.
   /// </summary>
   private static int MatchSegments(ref FsPath self, ref FsPath other, out PathSegment lastCommon, out PathSegment otherLastCommon,
                                    out PathSegment firstDistinct, out PathSegment otherFirstDistinct, StringComparison? comparison,
                                    Priority7 style, OptionMode mode) {
      if (FlagHelper.HasAnyFlag(mode, OptionMode.ReplaceSeparators | OptionMode.Normalize)) {
         self = FromString(Canonicalize(ToRawString(self), out _, mode, style));
         other = FromString(Canonicalize(ToRawString(other), out _, mode, style));
      }
      lastCommon = otherLastCommon = firstDistinct = otherFirstDistinct = default;
      string left = self.RawPath ?? "", right = other.RawPath ?? "";
      Span<PathSegment> leftSegments = new PathSegment[40], rightSegments = new PathSegment[40];
      int leftCount = SplitSegments(left, ref leftSegments, style);
      int rightCount = SplitSegments(right, ref rightSegments, style);
      StringComparison compare = comparison ?? PathComparison;
      int matched = 0;
      while (matched < leftCount && matched < rightCount) {
         PathSegment a = leftSegments[matched], b = rightSegments[matched];
         if (!left.AsSpan(a.StartIndex, a.Length).Equals(right.AsSpan(b.StartIndex, b.Length), compare)) break;
         lastCommon = a;
         otherLastCommon = b;
         matched++;
      }
      if (matched < leftCount) firstDistinct = leftSegments[matched];
      if (matched < rightCount) otherFirstDistinct = rightSegments[matched];
      return matched;
   }
}
