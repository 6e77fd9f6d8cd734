/*
 * Holds up to 40 split segments inline in a 320-byte fixed buffer, so a path can be walked without
 * allocating an array. The constructor splits the path once into that buffer. Advance moves a
 * one-based position forward, and CurrentRef reads the entry at position minus one.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

public partial struct FsPath {
   /// <summary>
   /// Walks the segments of a <see cref="FsPath"/>.
   /// </summary>
   [StructLayout(LayoutKind.Explicit)]
   public unsafe struct SegmentCursor {
      [FieldOffset(0)] private int position;
      [FieldOffset(4)] private int count;
      [FieldOffset(8)] public fixed byte Buffer[320];
      /// <summary>
      /// Segment shares offset 8 with Buffer, so it is the first stored segment and CurrentRef
      /// indexes onward from it.
      /// </summary>
      [FieldOffset(8)] public PathSegment Segment;

      public SegmentCursor(FsPath path) {
         Segment = default;
         position = 0;
         fixed (byte* data = Buffer) {
            Span<PathSegment> segments = MemoryMarshal.CreateSpan(ref Unsafe.AsRef<PathSegment>(data), 40);
            count = SplitSegments(path.RawPath, ref segments, path.ActivePlatform);
         }
      }

      public ref PathSegment CurrentRef => ref Unsafe.Add(ref Unsafe.AsRef(in Segment), position - 1);

      [MethodImpl(MethodImplOptions.AggressiveInlining)]
      public void Release() {
      }

      [MethodImpl(MethodImplOptions.AggressiveInlining)]
      public bool Advance() => position++ < count;

      [MethodImpl(MethodImplOptions.AggressiveInlining)]
      public void Rewind() => position = 0;
   }
}
