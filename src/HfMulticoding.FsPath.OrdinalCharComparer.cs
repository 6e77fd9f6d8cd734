/*
 * Supplies two character comparers that treat backslash and '/' as one character: an ordinal one,
 * and a case-insensitive one that uses the invariant culture's upper-casing. In each, Compare and
 * GetHashCode map backslash to '/' before anything else, and Equals accepts any pair of
 * separators. As a result, separator style never changes a result, and characters that compare
 * equal hash alike.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

public partial struct FsPath {
   internal struct OrdinalCharComparer : IFullComparer<char>, IEqualityComparerAdapter<char>, IEqualityComparer<char>, IEqualityComparer,
                                         IComparerAdapter<char>, IComparer<char>, IComparer {
      [MethodImpl(MethodImplOptions.AggressiveInlining)]
      public int Compare(char left, char right) {
         left = left == '\\' ? '/' : left;
         right = right == '\\' ? '/' : right;
         // The result is the difference of the mapped code units, so 'a' against 'b' gives -1 and
         // "a\b" orders exactly like "a/b".
         return left - right;
      }

      [MethodImpl(MethodImplOptions.AggressiveInlining)]
      public bool Equals(char left, char right) =>
         left == right || (left == '/' || left == '\\') && (right == '/' || right == '\\');

      [MethodImpl(MethodImplOptions.AggressiveInlining)]
      public int GetHashCode(char value) => value == '\\' ? '/' : value;
   }

   /// <summary> Windows path comparer. </summary>
   internal struct IgnoreCaseCharComparer : IFullComparer<char>, IEqualityComparerAdapter<char>, IEqualityComparer<char>, IEqualityComparer,
                                            IComparerAdapter<char>, IComparer<char>, IComparer {
      [MethodImpl(MethodImplOptions.AggressiveInlining)]
      public int Compare(char left, char right) {
         // Backslash is mapped before upper-casing, so 'a' and 'A' compare as 0, and separators
         // order the same as in the ordinal comparer.
         left = left == '\\' ? '/' : StringExtensions.InvariantTextInfo.ToUpper(left);
         right = right == '\\' ? '/' : StringExtensions.InvariantTextInfo.ToUpper(right);
         return left - right;
      }

      [MethodImpl(MethodImplOptions.AggressiveInlining)]
      public bool Equals(char left, char right) {
         // Separators are tested first because upper-casing leaves backslash and '/' distinct.
         if (left == '/' || left == '\\') {
            switch (right) {
               case '/':
               case '\\': return true;
            }
         }
         return StringExtensions.InvariantTextInfo.ToUpper(left) == StringExtensions.InvariantTextInfo.ToUpper(right);
      }

      [MethodImpl(MethodImplOptions.AggressiveInlining)]
      public int GetHashCode(char value) => value == '\\' ? '/' : StringExtensions.InvariantTextInfo.ToUpper(value);
   }
}
