/*
 * Adapts one span-based path comparison to strings, FsPath values and untyped objects, so a single
 * instance can act as both the equality comparer and the ordering comparer for either type.
 * Derived classes supply only the three abstract span methods. Each other overload first turns its
 * inputs into strings, taking an FsPath through its RawPath. It settles the reference-equal and
 * null cases itself and then forwards to the matching span method.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public partial struct FsPath {
   /// <summary> Path comparision algorithm. </summary>
   public abstract class PathComparer : IFullComparer<FsPath>, IEqualityComparerAdapter<FsPath>, IEqualityComparer<FsPath>, IEqualityComparer,
                                        IComparerAdapter<FsPath>, IComparer<FsPath>, IComparer,
                                        IFullComparer<string>, IEqualityComparerAdapter<string>, IEqualityComparer<string>,
                                        IComparerAdapter<string>, IComparer<string> {
      /// <summary>
      /// Derived comparers must keep ordering, equality and hashing in agreement, because one
      /// instance serves as both a sort comparer and a hash key comparer.
      /// </summary>
      public abstract int Compare(ReadOnlySpan<char> left, ReadOnlySpan<char> right);
      public abstract bool Equals(ReadOnlySpan<char> left, ReadOnlySpan<char> right);
      public abstract int GetHashCode(ReadOnlySpan<char> text);

      public int Compare(string left, string right) {
         // Checking reference equality first makes two nulls compare as 0; after that a single
         // null orders before any non-null string.
         if (ReferenceEquals(left, right)) return 0;
         if (left == null) return -1;
         if (right == null) return 1;
         var first = left.AsSpan();
         var second = right.AsSpan();
         return Compare(first, second);
      }

      /// <summary>
      /// A default FsPath has a null RawPath, so it takes the null branches of the string overload.
      /// </summary>
      int IComparer<FsPath>.Compare(FsPath left, FsPath right) => Compare(left.RawPath, right.RawPath);

      int IComparer.Compare(object left, object right) {
         // Anything that is neither a string nor an FsPath becomes null here, so it is ordered
         // like a null string instead of causing a cast error.
         var first = left as string ?? (left is FsPath leftPath ? leftPath.RawPath : null);
         var second = right as string ?? (right is FsPath rightPath ? rightPath.RawPath : null);
         return Compare(first, second);
      }

      public bool Equals(string left, string right) {
         // Two nulls are equal; one null against a non-null string is never equal, and the span
         // method is not reached.
         if (ReferenceEquals(left, right)) return true;
         if (left == null || right == null) return false;
         return Equals(left.AsSpan(), right.AsSpan());
      }

      bool IEqualityComparer<FsPath>.Equals(FsPath left, FsPath right) => Equals(left.RawPath, right.RawPath);

      bool IEqualityComparer.Equals(object left, object right) {
         var first = left as string ?? (left is FsPath leftPath ? leftPath.RawPath : null);
         var second = right as string ?? (right is FsPath rightPath ? rightPath.RawPath : null);
         return Equals(first, second);
      }

      /// <summary>
      /// Null and empty text both hash to 0 without reaching the span overload.
      /// </summary>
      public int GetHashCode(string text) => string.IsNullOrEmpty(text) ? 0 : GetHashCode(text.AsSpan());

      int IEqualityComparer<FsPath>.GetHashCode(FsPath path) => GetHashCode(path.RawPath);

      int IEqualityComparer.GetHashCode(object value) {
         var text = value as string;
         // An FsPath hashes through its RawPath and any other non-string value hashes to 0,
         // mirroring the conversion in the object Equals above.
         if (text == null) return value is FsPath path ? GetHashCode(path.RawPath) : 0;
         return GetHashCode(text);
      }
   }
}
