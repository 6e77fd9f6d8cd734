/*
 * Views a pointer plus a length as an address range. Start is the pointer, and End adds Length
 * directly without scaling by any element size.
 */
using System;
using System.Runtime.CompilerServices;

public interface IIndexedTuple : IPointerHolder, IAddressable<nint>, ITupleSequence<nint, nuint>, IReadable<nint>,
	IBoundedRange<nint>, IDoubleTuple<nint>, ITuplePair<nint, nint>, ITuple, IKeyed3<nint, nint>, IElementList<nint>,
	IArity, ISpanCounter<nint>, ISearchable<nint>, IRange<nint>, IMovable<nint>, IComposable {
	nuint Length { get; }

	nuint ITupleSequence<nint, nuint>.Length => Length;

	unsafe nint IBoundedRange<nint>.Start => (nint)this.Ptr;

	unsafe nint IBoundedRange<nint>.End => (nint)this.Ptr + (nint)Length;

	bool ISpanCounter<nint>.TryCopyTo (Span<nint> destination, out int written) {
		written = 0;
		// Start and End need two slots; a shorter span leaves written at zero and copies nothing.
		if (destination.Length < 2)  return false;

		destination[0] = ((IBoundedRange<nint>)this).Start;
		destination[1] = ((IBoundedRange<nint>)this).End;
		written = 2;
		return true;
	}
}
