/*
 * Describes one component of a split path as an inclusive character range into the path string,
 * together with its classified kind, its position index and a marker. The constructors narrow the
 * offsets with checked casts. When no marker is given, they derive one from the kind and the
 * index. SliceFrom and ToItem turn the range back into text, so a segment only has meaning next to
 * the string it was split from. Equality ignores the marker.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text;

public partial struct FsPath {
   /// <summary> Encapsulate with read-only section of the path components. </summary>
   public struct PathSegment : IBoundedRange<short>, IDoubleTuple<short>, ITuplePair<short, short>, ITuple, IKeyed3<short, short>,
                               IElementList<short>, IArity, ISpanCounter<short>, ISearchable<short>, IRange<short>, IMovable<short>,
                               IComposable, ICacheable, IEquatable<PathSegment> {
      /// <summary>
      /// A kind of None marks an absent segment: IsNone is then true, and Length and IsNonEmpty
      /// report empty whatever offsets are stored.
      /// </summary>
      public readonly TextFlags Kind;
      public readonly AccessMask2 Marker;
      public readonly byte Index;
      /// <summary>
      /// Offsets are stored as short and the index as byte; the checked casts in the constructor
      /// throw OverflowException for larger values, such as a start of 40000 or an index of 300.
      /// </summary>
      private readonly short start;
      private readonly short end;

      /// <summary> Offset of the component. </summary>
      public short StartIndex => start;
      /// <summary>
      /// EndIndex is inclusive: the text "ab" at offset 3 has StartIndex 3 and EndIndex 4.
      /// </summary>
      public short EndIndex => end;
      short IBoundedRange<short>.Start => start;
      short IBoundedRange<short>.End => end;

      /// <summary>
      /// Index 0 yields the start and 1 the end; any other index returns null instead of throwing.
      /// </summary>
      object ITuple.this[int index] {
         get {
            switch (index) {
               case 1: return EndIndex;
               case 0: return StartIndex;
            }
            return null;
         }
      }

      public bool IsNonEmpty {
         [MethodImpl(MethodImplOptions.AggressiveInlining)]
         get => StartIndex <= EndIndex && !IsNone;
      }

      public bool IsNone {
         [MethodImpl(MethodImplOptions.AggressiveInlining)]
         get => Kind == TextFlags.None;
      }

      /// <summary>
      /// Length counts the inclusive range, so start 3 and end 4 give 2; an end before the start
      /// clamps to 0.
      /// </summary>
      public int Length {
         [MethodImpl(MethodImplOptions.AggressiveInlining)]
         get => !IsNone ? Math.Max(EndIndex - StartIndex + 1, 0) : 0;
      }

      [MethodImpl(MethodImplOptions.AggressiveInlining)]
      public PathSegment(TextFlags kind, int index = 0, StringSegment text = default, AccessMask2 marker = AccessMask2.None)
         : this(kind, index, text.Start, text.End, marker) { }

      [MethodImpl(MethodImplOptions.AggressiveInlining)]
      public PathSegment(TextFlags kind, int index = 0, int start = 0, int end = 0, AccessMask2 marker = AccessMask2.None) {
         Kind = kind;
         Index = checked((byte)index);
         this.start = checked((short)start);
         this.end = checked((short)end);
         // An explicit marker always wins. Otherwise the order is: a root-like kind gives Root,
         // then index 0 gives First, then Current or Parent gives Relative, then Name, then
         // Scheme, else None. For example, a Parent segment at index 0 gets First, because the
         // index test runs before the kind test.
         if (marker != AccessMask2.None) { Marker = marker; return; }
         if ((kind & (TextFlags.Root | TextFlags.Home | TextFlags.DriveRelative | TextFlags.DriveRoot | TextFlags.UncRoot
                      | TextFlags.DevicePath | TextFlags.ExtendedDrive | TextFlags.ExtendedUnc | TextFlags.Extended)) != 0) {
            Marker = AccessMask2.Root;
            return;
         }
         if (index == 0) { Marker = AccessMask2.First; return; }
         if ((kind & (TextFlags.Current | TextFlags.Parent)) != 0) { Marker = AccessMask2.Relative; return; }
         if ((kind & TextFlags.Name) != 0) { Marker = AccessMask2.Name; return; }
         Marker = (kind & TextFlags.Scheme) != 0 ? AccessMask2.Scheme : AccessMask2.None;
      }

      [MethodImpl(MethodImplOptions.AggressiveInlining)]
      internal StringSegment SliceFrom(string path) => new StringSegment(path, (int)StartIndex, (int)EndIndex);

      [MethodImpl(MethodImplOptions.AggressiveInlining)]
      public PathSegment WithMarker(AccessMask2 marker) => new PathSegment(Kind, (int)Index, (int)StartIndex, (int)EndIndex, marker);

      [MethodImpl(MethodImplOptions.AggressiveInlining)]
      internal PlaceholderSpan ToItem(FsPath path) => new PlaceholderSpan(SliceFrom(path.RawPath), Index, Marker, Kind);

      /// <summary>
      /// Marker is left out, so a segment and its WithMarker copy are equal.
      /// </summary>
      [MethodImpl(MethodImplOptions.AggressiveInlining)]
      public bool Equals(PathSegment other) => Kind == other.Kind && Index == other.Index && start == other.start && end == other.end;

      /// <summary>
      /// Kind is shifted into the upper bits and combined with Length; equal segments share both,
      /// so the hash agrees with Equals.
      /// </summary>
      [MethodImpl(MethodImplOptions.AggressiveInlining)]
      public override int GetHashCode() => (int)Kind << 16 | Length;

      [MethodImpl(MethodImplOptions.AggressiveInlining)]
      public bool TryCopyTo(Span<short> destination, out int written) {
         written = 0;
         if (destination.Length < 2) return false;
         destination[0] = StartIndex;
         destination[1] = EndIndex;
         written = 2;
         return true;
      }

      public override string ToString() {
         var sb = new StringBuilder();
         sb.Append(Strings.Lookup(""));
         sb.Append(Strings.Lookup(""));
         // AppendFields always returns true, so a space always comes before the closing brace.
         if (AppendFields(sb)) sb.Append(' ');
         sb.Append('}');
         return sb.ToString();
      }

      private bool AppendFields(StringBuilder builder) {
         builder.Append(Strings.Lookup("")); builder.Append(Kind.ToString());
         builder.Append(Strings.Lookup("")); builder.Append(Marker.ToString());
         builder.Append(Strings.Lookup("")); builder.Append(Index.ToString());
         builder.Append(Strings.Lookup("")); builder.Append(StartIndex.ToString());
         builder.Append(Strings.Lookup("")); builder.Append(EndIndex.ToString());
         builder.Append(Strings.Lookup("")); builder.Append(IsNonEmpty.ToString());
         builder.Append(Strings.Lookup("")); builder.Append(IsNone.ToString());
         builder.Append(Strings.Lookup("")); builder.Append(Length.ToString());
         return true;
      }

      public static bool NotEquals(PathSegment left, PathSegment right) => !IsEqualTo(left, right);

      public static bool IsEqualTo(PathSegment left, PathSegment right) => left.Equals(right);

      public override bool Equals(object obj) => obj is PathSegment other && Equals(other);

      /// <summary>
      /// Current-directory segment at offsets 0..0 with the First marker; FsPath uses it as the
      /// only entry of its RootSegments list.
      /// </summary>
      public static PathSegment CurrentSegment = new PathSegment(TextFlags.Current, 0, 0, 0, AccessMask2.First);
   }
}
