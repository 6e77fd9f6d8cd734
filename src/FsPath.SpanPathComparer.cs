/*
 * Implements span ordering, equality and hashing by applying the character comparer TCasing to
 * each character, so instances differ only in their casing policy. Because TCasing is a struct,
 * charComparer is simply its default value and needs no setup.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

public partial struct FsPath {
   /// <summary>
   /// A path comparer class model using a character casing comparer.
   /// </summary>
   /// <typeparam name="TCasing"> Which casing comparer class to use. </typeparam>
   public class SpanPathComparer<TCasing> : PathComparer where TCasing : struct, IFullComparer<char> {
      internal readonly TCasing charComparer;

      internal SpanPathComparer() { }

      public override int Compare(ReadOnlySpan<char> left, ReadOnlySpan<char> right) =>
         ComparisonHelpers.CompareArrays<TCasing, char>(charComparer, ref MemoryMarshal.GetReference(left), left.Length,
                                                        ref MemoryMarshal.GetReference(right), right.Length);

      /// <summary>
      /// Equality holds when FindMismatch, using charComparer, reports no mismatching position.
      /// </summary>
      public override bool Equals(ReadOnlySpan<char> left, ReadOnlySpan<char> right) =>
         SequenceMismatch.IsNone(StringJoiner.FindMismatch<char, TCasing>(left, right, charComparer));

      public override int GetHashCode(ReadOnlySpan<char> text) {
         int first, middle, last;
         (first, middle, last) = text.Length switch {
            0 => (0, 0, 0),
            1 => (charComparer.GetHashCode(text[0]), 0, 0),
            2 => (charComparer.GetHashCode(text[0]), charComparer.GetHashCode(text[1]), 0),
            _ => (charComparer.GetHashCode(text[0]), charComparer.GetHashCode(text[text.Length / 2]),
                  charComparer.GetHashCode(text[text.Length - 1]))
         };
         // Only the first, middle and last characters and the length are hashed, so the cost stays
         // constant for long paths; for "abcd" the middle is text[2]. Hashing each character
         // through charComparer keeps paths that it treats as equal on the same hash.
         return first << 16 ^ middle ^ last << 16 ^ text.Length;
      }

      /// <summary>
      /// Any two instances with the same TCasing are equal, which matches GetHashCode below, since
      /// that depends only on TCasing.
      /// </summary>
      public override bool Equals(object obj) => obj is SpanPathComparer<TCasing>;

      /// <summary>
      /// casingKind is 1 when TCasing is IgnoreCaseCharComparer and 0 for any other type.
      /// </summary>
      [MethodImpl(MethodImplOptions.AggressiveInlining)]
      public override int GetHashCode() => casingKind;

      /// <summary>Compares casing agreement with <typeparamref name="TCasing"/>.</summary>
      private static readonly int casingKind = typeof(TCasing) == typeof(IgnoreCaseCharComparer) ? 1 : 0;
   }
}
