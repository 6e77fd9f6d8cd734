/*
 * Enumerates a path's segments through a SegmentCursor built at construction, so the path is split
 * once per enumerator. MoveNext, Reset and Dispose forward directly to the cursor's Advance,
 * Rewind and Release.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

public partial struct FsPath {
   /// <summary> Represents <see cref="IEnumerable{T}"/> iterator over the path segments. </summary>
   public partial struct SegmentEnumerator : IEnumerator<PlaceholderSpan>, IEnumerator, IDisposable, IEnumerator<string> {
      private readonly FsPath path;
      private SegmentCursor cursor;

      public SegmentEnumerator(FsPath path) {
         this.path = path;
         // The cursor is a struct with an inline buffer, so copying this enumerator copies its
         // segments and position, and the copies advance independently.
         cursor = new SegmentCursor(path);
      }

      /// <inheritdoc cref="IEnumerator{T}.Current"/>
      string IEnumerator<string>.Current => Current.ToString();
      /// <inheritdoc cref="IEnumerator.Current"/>
      object IEnumerator.Current => Current;

      /// <inheritdoc cref="IDisposable.Dispose()"/>
      [MethodImpl(MethodImplOptions.AggressiveInlining)]
      public void Dispose() => cursor.Release();

      /// <inheritdoc cref="IEnumerator.MoveNext()"/>
      [MethodImpl(MethodImplOptions.AggressiveInlining)]
      public bool MoveNext() => cursor.Advance();

      /// <inheritdoc cref="IEnumerator.Reset()"/>
      [MethodImpl(MethodImplOptions.AggressiveInlining)]
      public void Reset() => cursor.Rewind();
   }
}
