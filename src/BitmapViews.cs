/*
 * Provides views over raw pixel memory and two helpers that manage System.Drawing bitmaps.
 * RawGrid<T0> pairs a typed pointer with width, height, stride, channels and layout; PointerView
 * is a byte view of an ImageData clipped to a region; BlockView<T0, T1> pairs a
 * left/top/right/bottom rectangle with an embedded grid. The views convert to and from ImageData
 * and each other, and several properties return refs that reinterpret runs of consecutive fields
 * as other structs, so field order and the layout attributes must stay as they are. The views only
 * hold raw pointers and free nothing, so the memory must outlive them. ScopedBitmap builds a
 * working bitmap from a source or a size, and LockedBitmap keeps a bitmap's bits locked until it
 * is disposed.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Imaging;
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Image = System.Drawing.Image;


[StructLayout(LayoutKind.Sequential, Pack = 1)]
public partial struct RawGrid<T0> : IIndexedTuple, IPointerHolder, IPointerSource<nint>, ITupleSequence<nint, nuint>, IReadable<nint>, IBoundedRange<nint>, IDoubleTuple<nint>, ITuplePair<nint, nint>, ITuple, IKeyed3<nint, nint>, IElementList<nint>, IArity, ISpanCounter<nint>, ISearchable<nint>, IRange<nint>, IMovable<nint>, IComposable, ICacheable, IRange2<int>
    where T0 : unmanaged, IMeasurable
{
    /// <summary>
    /// Field order is load-bearing: Row and Bounds read from width onward, and BlockView.Grid
    /// reinterprets its own fields as this struct, so the order width, height, stride, channels,
    /// format, pointer must match there.
    /// </summary>
    private readonly int width;
    private readonly int height;
    private readonly int stride;
    private readonly int channels;
    private readonly PixelLayout format;
    private readonly unsafe T0* pointer;
    /// <summary>
    /// Copies width, height, stride and channels out of the Extent and stores the pointer
    /// unchecked; the layout falls back to default(PixelLayout) when not given.
    /// </summary>
    public unsafe RawGrid(T0* ptr, Extent<T0> size, PixelLayout t = default(PixelLayout))
    {
        width = size.Width;
        height = size.Height;
        stride = size.Stride;
        channels = size.Channels;
        format = t;
        pointer = ptr;
    }

    public int Width
    {
        get
        {
            return width;
        }
    }

    public int Height
    {
        get
        {
            return height;
        }
    }

    /// <summary>
    /// Returns a ref that reinterprets the memory starting at width as a Dimensions&lt;int&gt;, so
    /// it reads width and the fields that follow. Because it aliases the readonly fields, a write
    /// through it would change this instance.
    /// </summary>
    public unsafe ref Dimensions<int> Row
    {
        get
        {
            return ref Unsafe.AsRef<Dimensions<int>>(Unsafe.AsPointer(ref Unsafe.AsRef<int>(in width)));
        }
    }

    /// <summary>
    /// Same aliasing trick as Row, but it reads the run of fields from width onward as an
    /// Extent&lt;T0&gt;.
    /// </summary>
    public unsafe ref Extent<T0> Bounds
    {
        get
        {
            return ref Unsafe.AsRef<Extent<T0>>(Unsafe.AsPointer(ref Unsafe.AsRef<int>(in width)));
        }
    }

    public int Stride
    {
        get
        {
            return stride;
        }
    }

    public int Channels
    {
        get
        {
            return channels;
        }
    }

    public PixelLayout Format
    {
        get
        {
            return format;
        }
    }

    public unsafe T0* Pointer
    {
        get
        {
            return pointer;
        }
    }

    public unsafe byte* BytePointer
    {
        get
        {
            return (byte*)Pointer;
        }
    }

    public unsafe nint Address
    {
        get
        {
            return (nint)Pointer;
        }
    }

    unsafe void* IPointerHolder.Ptr
    {
        get
        {
            return (void*)Pointer;
        }
    }

    /// <summary>
    /// Widened to long before multiplying, so a large image does not overflow int: stride 40000 and
    /// height 60000 give 2400000000 bytes, beyond int.MaxValue.
    /// </summary>
    public long ByteLength
    {
        get
        {
            return (long)Stride * (long)Height;
        }
    }

    /// <summary>
    /// Empty when either dimension is zero or negative; a 0-by-100 grid counts as empty even with a
    /// valid pointer.
    /// </summary>
    public bool IsEmpty
    {
        get
        {
            return Height <= 0 || !(Width > 0);
        }
    }

    int ITuple.Length
    {
        get
        {
            return 2;
        }
    }

    /// <summary>
    /// Exposes the byte range as a two-item tuple: index 0 is the boxed start address, index 1 the
    /// address just past the last row (start plus ByteLength), and any other index yields null.
    /// </summary>
    unsafe object ITuple.this[int index]
    {
        get
        {
            return index switch { 0 => (nint)BytePointer, 1 => (nint)BytePointer + (nint)ByteLength, _ => null };
        }
    }

    nuint IIndexedTuple.Length
    {
        get
        {
            return (nuint)ByteLength;
        }
    }

    nuint ITupleSequence<nint, nuint>.Length
    {
        get
        {
            return (nuint)ByteLength;
        }
    }

    unsafe nint IBoundedRange<nint>.Start
    {
        get
        {
            return (nint)BytePointer;
        }
    }

    unsafe nint IBoundedRange<nint>.End
    {
        get
        {
            return (nint)BytePointer + (nint)ByteLength;
        }
    }

    /// <summary>
    /// Hands Channels out under the name bytesPerPixel, so callers deconstructing treat channels as
    /// a byte count.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public unsafe void Deconstruct(out int width, out int height, out int stride, out int bytesPerPixel, out T0* p)
    {
        width = Width;
        height = Height;
        stride = Stride;
        bytesPerPixel = Channels;
        p = Pointer;
    }

    /// <summary>
    /// Compares the byte pointer against the ImageData's pointer and the four size fields; the
    /// layout is not compared.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public unsafe bool Matches(ImageData other)
    {
        return (nint)BytePointer == (nint)other.Pointer && width == other.Width && Height == other.Height && Stride == other.Stride && Channels == other.Channels;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public unsafe bool Equals(RawGrid<T0> other)
    {
        return (nint)Pointer == (nint)other.Pointer && width == other.width && Height == other.Height && Stride == other.Stride && Channels == other.Channels;
    }

    /// <summary>
    /// Accepts either an ImageData (compared through Matches) or another RawGrid&lt;T0&gt;;
    /// anything else is unequal.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public override bool Equals(object? obj)
    {
        if (obj is ImageData other)
        {
            return Matches(other);
        }
        else if (obj is RawGrid<T0> o)
        {
            return Equals(o);
        }

        return false;
    }

    /// <summary>
    /// Uses only the address, cast to int, so on 64-bit the upper bits are dropped; grids that are
    /// equal share an address and therefore a hash.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public override int GetHashCode()
    {
        return (int)Address;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static unsafe bool Equal(RawGrid<T0> left, RawGrid<T0> right)
    {
        return (nint)left.Pointer == (nint)right.Pointer && left.width == right.width && left.Height == right.Height && left.Stride == right.Stride && left.Channels == right.Channels;
    }

    /// <summary>
    /// The exact negation of Equal, field by field, so exactly one of the two is true for any pair.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static unsafe bool NotEqual(RawGrid<T0> left, RawGrid<T0> right)
    {
        return (nint)left.Pointer != (nint)right.Pointer || left.width != right.width || left.Height != right.Height || left.Stride != right.Stride || !(left.Channels == right.Channels);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool MatchesData(RawGrid<T0> ptr, ImageData other)
    {
        return ptr.Matches(other);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool DiffersFromData(RawGrid<T0> ptr, ImageData other)
    {
        return !ptr.Matches(other);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static Dimensions<int> GetRow(RawGrid<T0> self)
    {
        return self.Row;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static Extent<T0> GetBounds(RawGrid<T0> self)
    {
        return self.Bounds;
    }

    /// <summary>
    /// Casts the ImageData's untyped pointer to T0* and takes width, height, stride and layout from
    /// it, through a constructor overload that takes them separately.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static unsafe RawGrid<T0> FromData(ImageData src)
    {
        return new RawGrid<T0>((T0*)src.Pointer, src.Width, src.Height, src.Stride, src.Layout);
    }

    /// <summary>
    /// Builds an ImageData from the byte pointer, the sizes and Channels, carrying the layout
    /// through.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static unsafe ImageData ToData(RawGrid<T0> ptr)
    {
        return new ImageData((void*)ptr.BytePointer, ptr.Width, ptr.Height, ptr.Stride, ptr.Channels, ptr.Format);
    }
}

/// <summary>
/// Explicit layout overlaps storage: rowView, bounds and rowCount all start at offset 0,
/// columnCount sits at 4, and size overlays width and height at 8 and 12. rowCount, columnCount,
/// width and height thus read the ints that bounds writes at offsets 0 to 12, as far as
/// BoundsRect&lt;int&gt; reaches. BlockView.Equals(PointerView) relies on this, matching left, top,
/// right and bottom against them.
/// </summary>
[StructLayout(LayoutKind.Explicit)]
public struct PointerView : IIndexedTuple, IPointerHolder, IPointerSource<nint>, ITupleSequence<nint, nuint>, IReadable<nint>, IBoundedRange<nint>, IDoubleTuple<nint>, ITuplePair<nint, nint>, ITuple, IKeyed3<nint, nint>, IElementList<nint>, IArity, ISpanCounter<nint>, ISearchable<nint>, IRange<nint>, IMovable<nint>, IComposable, ICacheable, IRange2<int>, IOffsetSource<int>, IBoundedSource<int>, IEquatable<PointerView>
{
    [FieldOffset(0)]
    internal readonly ChartHost2<int> rowView;
    [FieldOffset(0)]
    internal readonly BoundsRect<int> bounds;
    [FieldOffset(0)]
    internal readonly int rowCount;
    [FieldOffset(4)]
    internal readonly int columnCount;
    [FieldOffset(8)]
    internal readonly int width;
    [FieldOffset(12)]
    internal readonly int height;
    [FieldOffset(8)]
    internal readonly Dimensions<int> size;
    [FieldOffset(16)]
    private readonly int offset;
    [FieldOffset(20)]
    private readonly int boundsWidth;
    [FieldOffset(24)]
    private readonly int boundsHeight;
    [FieldOffset(28)]
    private readonly RenderOption option;
    [FieldOffset(32)]
    internal readonly ImageData data;
    [FieldOffset(64)]
    private readonly int stride;
    [FieldOffset(68)]
    private readonly PixelLayout format;
    [FieldOffset(72)]
    private readonly unsafe byte* origin;
    /// <summary>
    /// Builds a view of src clipped to roi; stride, layout and origin come straight from the
    /// source, and every region value derives from the clipped rectangle.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public unsafe PointerView(ImageData src, BoundsRect<int>? roi = null, RenderOption t = default(RenderOption))
    {
        // Every field of a struct must be assigned in the constructor, so the overlapping fields
        // are zeroed first; the later bounds assignment then overwrites the same storage.
        rowView = default(ChartHost2<int>);
        rowCount = 0;
        columnCount = 0;
        width = 0;
        height = 0;
        size = default(Dimensions<int>);
        stride = src.Stride;
        format = src.Layout;
        origin = (byte*)src.Pointer;
        // Shrink mode clips the requested region against the image, and the result replaces roi
        // for all later steps.
        BoundsRect<int> final = Arithmetic.Clip<ImageData, int>(src, roi, false, ClipOptions.Mode.Shrink);
        // With a non-default render option, the image's Step must equal the step that option
        // expects; otherwise an ArgumentOutOfRangeException is thrown with a looked-up message.
        if (t != default(RenderOption))
        {
            ArgumentOutOfRangeException.ThrowIfNotEqual<int>(src.Step, (int)RenderOptions.GetStep(t), Strings.Lookup("""
                Span does not support tagged pixels with negative step. You need to filp the image to match the logic of Span
                Span扫结构不支持带tag的预处理颠倒
                """));
        }
        // Must follow the zeroing above, since this write is what gives rowCount, columnCount,
        // width and height their values; done before it, the zeroing would wipe them.
        bounds = final;
        data = src;
        // Offset is whatever the source reports for the clipped rectangle's top-left corner.
        // Region and ByteLength then build on it.
        offset = src.OffsetOf(final.TopLeft);
        boundsWidth = final.Width;
        boundsHeight = final.Height;
        option = t;
    }

    public BoundsRect<int> Bounds
    {
        get
        {
            return bounds;
        }
    }

    public int RowCount
    {
        get
        {
            return rowCount;
        }
    }

    public int ColumnCount
    {
        get
        {
            return columnCount;
        }
    }

    public int Width
    {
        get
        {
            return width;
        }
    }

    public int Height
    {
        get
        {
            return height;
        }
    }

    /// <summary>
    /// Packs the view's width, height, stride and offset into a Region; ToData pairs it with Start.
    /// </summary>
    public Region Region
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        get
        {
            return new Region(width, height, Stride, Offset);
        }
    }

    public int Offset
    {
        get
        {
            return offset;
        }
    }

    public ImageData Data
    {
        get
        {
            return data;
        }
    }

    public int Stride
    {
        get
        {
            return stride;
        }
    }

    public PixelLayout Format
    {
        get
        {
            return format;
        }
    }

    public unsafe byte* Origin
    {
        get
        {
            return origin;
        }
    }

    /// <summary>
    /// Moves the origin down by columnCount rows of Stride bytes and across by rowCount steps of
    /// ColumnOffset bytes. Stride 400, step 4, rowCount 10 and columnCount 5 give Origin + 2000 +
    /// 40 = Origin + 2040.
    /// </summary>
    public unsafe byte* Start
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        get
        {
            return Origin + Stride * columnCount + ColumnOffset * rowCount;
        }
    }

    unsafe void* IPointerHolder.Ptr
    {
        get
        {
            return (void*)Start;
        }
    }

    public unsafe nint Address
    {
        get
        {
            return (nint)Start;
        }
    }

    public PixelLayout Layout
    {
        get
        {
            return Format;
        }
    }

    /// <summary>
    /// Total bytes from the stride and height, minus the offset of the clipped corner: stride 400,
    /// height 10 and offset 120 give 3880.
    /// </summary>
    public long ByteLength
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        get
        {
            return (long)Stride * (long)Height - Offset;
        }
    }

    public bool IsEmpty
    {
        get
        {
            return Height <= 0 || !(width > 0);
        }
    }

    /// <summary>
    /// Reads the step from the wrapped ImageData at each call rather than storing it.
    /// </summary>
    public int ColumnOffset
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        get
        {
            return data.Step;
        }
    }

    nuint IIndexedTuple.Length
    {
        get
        {
            return (nuint)ByteLength;
        }
    }

    nuint ITupleSequence<nint, nuint>.Length
    {
        get
        {
            return (nuint)ByteLength;
        }
    }

    unsafe nint IBoundedRange<nint>.Start
    {
        get
        {
            return (nint)Start;
        }
    }

    unsafe nint IBoundedRange<nint>.End
    {
        get
        {
            return (nint)Start + (nint)ByteLength;
        }
    }

    int ITuple.Length
    {
        get
        {
            return 2;
        }
    }

    /// <summary>
    /// Same two-item tuple as RawGrid, but anchored at Start, the clipped corner, rather than at
    /// the origin.
    /// </summary>
    object ITuple.this[int index]
    {
        get
        {
            return index switch { 0 => Address, 1 => Address + (nint)ByteLength, _ => null };
        }
    }

    /// <summary>
    /// Compares origin, the two leading ints, width, height and stride; offset, layout and render
    /// option do not take part.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public unsafe bool Equals(PointerView other)
    {
        return (nint)Origin == (nint)other.Origin && rowCount == other.rowCount && columnCount == other.columnCount && Width == other.Width && Height == other.Height && Stride == other.Stride;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public override bool Equals(object? obj)
    {
        if (obj is PointerView other)
        {
            return Equals(other);
        }

        return false;
    }

    /// <summary>
    /// Mixes Start with width, height and stride; Start itself already folds in the two leading
    /// ints.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public override int GetHashCode()
    {
        return HashCode.Combine(Address, Width, Height, Stride);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool Equal(PointerView left, PointerView right)
    {
        return left.Equals(right);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool NotEqual(PointerView left, PointerView right)
    {
        return !left.Equals(right);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static BoundsRect<int> GetBounds(PointerView self)
    {
        return self.Bounds;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static Region GetRegion(PointerView self)
    {
        return self.Region;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static unsafe ImageData ToData(PointerView src)
    {
        return new ImageData((void*)src.Start, src.Region, src.Layout);
    }

    /// <summary>
    /// A view with no roi and the default render option, so the step check in the constructor is
    /// skipped.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static PointerView FromData(ImageData src)
    {
        return new PointerView(src, default(BoundsRect<int>?), default(RenderOption));
    }
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public partial struct BlockView<T0, T1> : IIndexedTuple, IPointerHolder, IPointerSource<nint>, ITupleSequence<nint, nuint>, IReadable<nint>, IBoundedRange<nint>, IDoubleTuple<nint>, ITuplePair<nint, nint>, ITuple, IKeyed3<nint, nint>, IElementList<nint>, IArity, ISpanCounter<nint>, ISearchable<nint>, IRange<nint>, IMovable<nint>, IComposable, ICacheable, IRange2<int>, IOffsetSource<int>, IBoundedSource<int>, IEquatable<BlockView<T0, T1>>, IEquatable<PointerView>
    where T0 : unmanaged, IPixelConverter<T0, T1>
    where T1 : unmanaged, INumber<T1>, IMinMaxValue<T1>
{
    public static readonly int DefaultFlags;
    public static readonly RenderOption DefaultOption;
    public static readonly int AlternateFlags;
    public static readonly int ExtraFlags;
    /// <summary>
    /// The first four ints must stay in order left, top, right, bottom, since Step reads them as a
    /// BoundsRect&lt;int&gt; and Cursor reads right and bottom. The run from gridWidth through
    /// first is read by Grid as a RawGrid&lt;T0&gt;.
    /// </summary>
    internal readonly int left;
    internal readonly int top;
    internal readonly int right;
    internal readonly int bottom;
    private readonly int offset;
    private readonly int boundsWidth;
    private readonly int boundsHeight;
    private readonly RenderOption option;
    internal readonly int gridWidth;
    private readonly int gridHeight;
    private readonly int stride;
    private readonly int channels;
    private readonly PixelLayout format;
    private readonly unsafe T0* first;
    private readonly unsafe T0* origin;
    /// <summary>
    /// Wraps the pointer and extent in a RawGrid&lt;T0&gt; and hands it with the optional rectangle
    /// to the grid-based constructor.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public unsafe BlockView(T0* p, Extent<T0> size, BoundsRect<int>? size2 = null, PixelLayout t = default(PixelLayout))
    : this(new RawGrid<T0>(p, size, t), size2, false)
    {
    }

    public int Left
    {
        get
        {
            return left;
        }
    }

    public int Top
    {
        get
        {
            return top;
        }
    }

    public int Right
    {
        get
        {
            return right;
        }
    }

    public int Bottom
    {
        get
        {
            return bottom;
        }
    }

    /// <summary>
    /// Through IRange2 the width and height are the right and bottom edges, not right minus left.
    /// </summary>
    int IRange2<int>.Width => right;

    int IRange2<int>.Height => bottom;

    /// <summary>
    /// A ref reinterpreting right and bottom as a Dimensions&lt;int&gt;, aliasing the fields as
    /// RawGrid.Row does.
    /// </summary>
    public unsafe ref Dimensions<int> Cursor
    {
        get
        {
            return ref Unsafe.AsRef<Dimensions<int>>(Unsafe.AsPointer(ref Unsafe.AsRef<int>(in right)));
        }
    }

    /// <summary>
    /// A ref reinterpreting left, top, right and bottom as one BoundsRect&lt;int&gt;; ToPointerView
    /// passes it on as the region.
    /// </summary>
    public unsafe ref BoundsRect<int> Step
    {
        get
        {
            return ref Unsafe.AsRef<BoundsRect<int>>(Unsafe.AsPointer(ref Unsafe.AsRef<int>(in left)));
        }
    }

    /// <summary>
    /// Built from right, bottom and stride, so it spans from the origin up to the right and bottom
    /// edges.
    /// </summary>
    public Extent<T0> Extent
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        get
        {
            return new Extent<T0>(right, bottom, Stride);
        }
    }

    public int Offset
    {
        get
        {
            return offset;
        }
    }

    public int Stride
    {
        get
        {
            return stride;
        }
    }

    public PixelLayout Format
    {
        get
        {
            return format;
        }
    }

    public unsafe T0* First
    {
        get
        {
            return first;
        }
    }

    public unsafe byte* FirstBytes
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        get
        {
            return (byte*)First;
        }
    }

    /// <summary>
    /// Reinterprets the fields from gridWidth onward as a RawGrid&lt;T0&gt;, so its pointer is
    /// First, whereas ToGrid builds a grid from Origin and Extent.
    /// </summary>
    public RawGrid<T0> Grid
    {
        get
        {
            return Unsafe.As<int, RawGrid<T0>>(ref Unsafe.AsRef<int>(in gridWidth));
        }
    }

    public unsafe T0* Origin
    {
        get
        {
            return origin;
        }
    }

    public unsafe byte* OriginBytes
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        get
        {
            return (byte*)Origin;
        }
    }

    unsafe void* IPointerHolder.Ptr
    {
        get
        {
            return (void*)OriginBytes;
        }
    }

    public unsafe nint Address
    {
        get
        {
            return (nint)OriginBytes;
        }
    }

    public PixelLayout Layout
    {
        get
        {
            return Format;
        }
    }

    /// <summary>
    /// Stride times bottom, minus Offset: stride 100, bottom 20 and offset 250 give 1750 bytes.
    /// </summary>
    public long ByteLength
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        get
        {
            return (long)Stride * (long)bottom - Offset;
        }
    }

    public bool IsEmpty
    {
        get
        {
            return Bottom <= 0 || !(right > 0);
        }
    }

    nuint IIndexedTuple.Length
    {
        get
        {
            return (nuint)ByteLength;
        }
    }

    nuint ITupleSequence<nint, nuint>.Length
    {
        get
        {
            return (nuint)ByteLength;
        }
    }

    unsafe nint IBoundedRange<nint>.Start
    {
        get
        {
            return (nint)Origin;
        }
    }

    unsafe nint IBoundedRange<nint>.End
    {
        get
        {
            return (nint)Origin + (nint)ByteLength;
        }
    }

    int ITuple.Length
    {
        get
        {
            return 2;
        }
    }

    object ITuple.this[int index]
    {
        get
        {
            return index switch { 0 => Address, 1 => Address + (nint)ByteLength, _ => null };
        }
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static BoundsRect<int> GetStep(BlockView<T0, T1> src)
    {
        return src.Step;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static Dimensions<int> GetCursor(BlockView<T0, T1> self)
    {
        return self.Cursor;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static Extent<T0> GetExtent(BlockView<T0, T1> src)
    {
        return src.Extent;
    }

    /// <summary>
    /// Builds a new grid from Origin and the right/bottom Extent, unlike Grid, which exposes the
    /// stored one.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static unsafe RawGrid<T0> ToGrid(BlockView<T0, T1> src)
    {
        return new RawGrid<T0>(src.Origin, src.Extent, src.Layout);
    }

    /// <summary>
    /// Region width and height are right and bottom, with the stored stride and offset.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static unsafe ImageData ToData(BlockView<T0, T1> src)
    {
        return new ImageData((void*)src.Origin, new Region(src.right, src.bottom, src.Stride, src.Offset), src.Layout);
    }

    /// <summary>
    /// Converts the stored grid to ImageData and passes Step as the region, so PointerView clips it
    /// again under DefaultOption.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static PointerView ToPointerView(BlockView<T0, T1> self)
    {
        return new PointerView(RawGrid<T0>.ToData(self.Grid), new BoundsRect<int>?(self.Step), DefaultOption);
    }

    /// <summary>
    /// Rebuilds the grid from the PointerView's underlying data and reuses its clipped Bounds as
    /// the rectangle.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static BlockView<T0, T1> FromPointerView(PointerView src)
    {
        return new BlockView<T0, T1>(RawGrid<T0>.FromData(src.Data), new BoundsRect<int>?(src.Bounds), false);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static BlockView<T0, T1> FromGrid(RawGrid<T0> ptr)
    {
        return new BlockView<T0, T1>(ptr, default(BoundsRect<int>?), false);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static BlockView<T0, T1> FromData(ImageData src)
    {
        return new BlockView<T0, T1>(RawGrid<T0>.FromData(src), default(BoundsRect<int>?), false);
    }

    /// <summary>
    /// Walks the rectangle from (0, 0) to (Right, Bottom) over the grid built by ToGrid; the
    /// trailing 1, 1 and false go to PixelEnumerator as they are.
    /// </summary>
    public PixelEnumerator<T0> GetEnumerator()
    {
        return new PixelEnumerator<T0>(ToGrid(this), BoundsRect<int>.FromTuple((0, 0, Right, Bottom)), 1, 1, false);
    }

    /// <summary>
    /// Compares origin, right, bottom and stride only; left, top and layout play no part.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public unsafe bool Equals(BlockView<T0, T1> other)
    {
        return (nint)Origin == (nint)other.Origin && right == other.right && Bottom == other.Bottom && Stride == other.Stride;
    }

    /// <summary>
    /// Matches this view's First against the PointerView's origin, and left, top, right and bottom
    /// against the PointerView ints at offsets 0 to 12.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public unsafe bool Equals(PointerView other)
    {
        return (nint)FirstBytes == (nint)other.Origin && left == other.rowCount && top == other.columnCount && right == other.width && Bottom == other.Height && Stride == other.Stride;
    }

    /// <summary>
    /// Only another BlockView&lt;T0, T1&gt; can be equal here; a boxed PointerView is unequal even
    /// when Equals(PointerView) would say true.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public override bool Equals(object? obj)
    {
        if (obj is BlockView<T0, T1> other)
        {
            return Equals(other);
        }

        return false;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public override int GetHashCode()
    {
        return HashCode.Combine(Address, right, Bottom, Stride);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool Equal(BlockView<T0, T1> left, BlockView<T0, T1> right)
    {
        return left.Equals(right);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool NotEqual(BlockView<T0, T1> left, BlockView<T0, T1> right)
    {
        return !left.Equals(right);
    }
}

/// <summary>
/// A stack-only holder for a working bitmap made from a source image or a size, remembering whether
/// the result is usable and whether it should dispose the source.
/// </summary>
public ref struct ScopedBitmap
{
    private readonly bool isValid;
    private readonly bool ownsSource;
    private readonly Bitmap bitmap;
    private readonly Image sourceImage;
    /// <summary>
    /// Copies a region, the whole source, or a blank bitmap of the source's size, then applies
    /// resolution; the validity check on the region decides whether anything is created.
    /// </summary>
    public ScopedBitmap(Bitmap source, [In] scoped ref ImageOptions additional, Rectangle? roi = null, Mode2 flag = Mode2.Default, PixelFormat fmt = PixelFormat.Format32bppArgb)
    : this(ref additional, source)
    {
        PixelFormat pixelFormat;
        ImageOptions options = additional;
        // An explicit format in the options wins; otherwise KeepFormat takes the source's format,
        // and failing that fmt applies.
        pixelFormat = options.PixelFormat.HasValue ? options.PixelFormat.GetValueOrDefault() : (flag & Mode2.KeepFormat) != 0 ? source.PixelFormat : fmt;
        if (roi.HasValue)
        {
            Rectangle? rectangle = roi;
            options = additional;
            bool b;
            // The region must first pass the size check under IsClipped and then fit inside the
            // source's bounds under IsPadded; a failed size check skips the bounds check.
            if (PointConverter.FitsSize(rectangle.GetValueOrDefault().Size, options.IsClipped))
            {
                Rectangle value = roi.Value;
                Rectangle rect = PointConverter.ToRectangle(source.Size, 0, 0);
                options = additional;
                b = PointConverter.FitsWithin(value, rect, options.IsPadded);
            }
            else
            {
                b = false;
            }

            isValid = b;
            // On an invalid region the bitmap stays null and no resolution is applied.
            if (!isValid)
                return;
            bitmap = source.Clone(roi.Value, pixelFormat);
        }
        else
        {
            isValid = true;
            // Without a region the result is always valid: CopyPixels clones the whole source in
            // the chosen format, and otherwise a blank bitmap of the source's size is made.
            bitmap = ((flag & Mode2.CopyPixels) != 0) ? source.Clone(PointConverter.ToRectangle(source.Size, 0, 0), pixelFormat) : new Bitmap(source.Size.Width, source.Size.Height, pixelFormat);
        }

        ApplyResolution(ref additional, source, flag);
    }

    /// <summary>
    /// Creates a width-by-height bitmap, optionally filled from a source image and taking on its
    /// format and resolution.
    /// </summary>
    public ScopedBitmap(int width, int height, [In] scoped ref ImageOptions additional, Image source = null, Mode2 flag = Mode2.Default, PixelFormat fmt = PixelFormat.Format32bppArgb)
    : this(ref additional, source)
    {
        Size s = new Size(width, height);
        Size value = s;
        ImageOptions options = additional;
        // Validity comes from the size check alone; the bitmap below is created either way.
        isValid = PointConverter.FitsSize(value, options.IsClipped);
        options = additional;
        PixelFormat pixelFormat = options.PixelFormat ?? (source != null && (flag & Mode2.KeepFormat) != 0 ? source.PixelFormat : fmt);
        bool b = source != null && (flag & Mode2.CopyPixels) != 0;
        // A clone is taken only when copying is requested and the source is a Bitmap of exactly
        // this size; otherwise a new bitmap in the chosen format is made.
        bitmap = ((!b || !(source is Bitmap sourceBitmap) || sourceBitmap.Width != width || sourceBitmap.Height != height) ? new Bitmap(width, height, pixelFormat) : sourceBitmap.Clone(PointConverter.ToRectangle(sourceBitmap.Size, 0, 0), pixelFormat));
        // When copying, the bitmap is cleared to transparent and the source drawn scaled to width
        // by height, also over a same-size clone.
        if (b)
        {
            using Graphics graphics = Graphics.FromImage(Bitmap);
            graphics.Clear(Color.Transparent);
            graphics.DrawImage(source, 0, 0, width, height);
        }

        ApplyResolution(ref additional, source, flag);
    }

    /// <summary>
    /// Shared start for both public constructors: it records the source and the ownership flag from
    /// IsLocked, and starts invalid with no bitmap so the public constructors decide both.
    /// </summary>
    private ScopedBitmap([In] scoped ref ImageOptions additional, Image source = null)
    {
        sourceImage = source;
        ownsSource = additional.IsLocked;
        isValid = false;
        bitmap = null;
    }

    /// <summary>
    /// Picks horizontal and vertical resolution and sets it on the bitmap.
    /// </summary>
    private void ApplyResolution([In] ref ImageOptions additional, Image source, Mode2 flag)
    {
        float resHor;
        float resVer;
        ImageOptions options = additional;
        // A Gamma value in the options supplies both resolutions; otherwise they come from the
        // source only when it exists and KeepResolution is set, and are zero in all other cases.
        if (options.Gamma.HasValue)
        {
            options = additional;
            resHor = options.Gamma.Value;
            options = additional;
            resVer = options.Gamma.Value;
        }
        else if (source == null || (flag & Mode2.KeepResolution) == 0)
        {
            resHor = 0f;
            resVer = 0f;
        }
        else
        {
            resHor = source.HorizontalResolution;
            resVer = source.VerticalResolution;
        }

        // Zero or negative values mean leave the bitmap as it is, and an equal resolution is not
        // set again.
        if (resHor > 0f && resVer > 0f && (Bitmap.HorizontalResolution != resHor || Bitmap.VerticalResolution != resVer))
        {
            Bitmap.SetResolution(resHor, resVer);
        }
    }

    public bool IsValid => isValid;

    public Bitmap Bitmap => bitmap;

    public Image SourceImage => sourceImage;

    /// <summary>
    /// The returned flag is the validity, not whether bmp is non-null; after a rejected region it
    /// is false and bmp is null.
    /// </summary>
    public bool TryGetBitmap(out Bitmap bmp)
    {
        bmp = Bitmap;
        return IsValid;
    }

    /// <summary>
    /// Does nothing for an invalid instance; otherwise it disposes only the source image, and only
    /// when ownsSource was taken from IsLocked. The created bitmap stays with the caller.
    /// </summary>
    public void Release()
    {
        if (!IsValid)
        {
            return;
        }

        if (SourceImage != null && ownsSource)
        {
            SourceImage.Dispose();
        }
    }

    public static bool ToBoolean(ScopedBitmap bmp)
    {
        return bmp.IsValid;
    }
}

/// <summary>
/// Keeps a bitmap's pixels locked for its lifetime and exposes the lock data; the unlock happens
/// when the instance is released.
/// </summary>
public sealed class LockedBitmap : SafeDisposable
{
    private readonly Bitmap source;
    private readonly bool disposeSource;
    private readonly BitmapData data;
    public LockedBitmap(Bitmap source, ImageAlphaMode access = ImageAlphaMode.ReadOnly, bool disposeSource = false)
    {
        this.source = source;
        // Locks the whole drawing rectangle of the source in its own pixel format, with the mode
        // derived from access.
        data = source.LockBits(ImageOperations.GetDrawRectangle(source, 0, 0), DrawingHelpers.ToLockMode(access), source.PixelFormat);
        this.disposeSource = disposeSource;
    }

    public BitmapData Data => data;

    /// <summary>
    /// Unlocks before any disposal of the source, because the lock data belongs to that bitmap; it
    /// reports success unconditionally.
    /// </summary>
    protected override bool ReleaseHandle(bool disposing)
    {
        source.UnlockBits(Data);
        if (disposeSource)
        {
            source.Dispose();
        }

        return true;
    }
}
