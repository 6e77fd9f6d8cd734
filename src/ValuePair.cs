/*
 * Fixed inline array of two T values, same shape as PairCell.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Auto)]
[InlineArray(2)]
internal struct ValuePair<T>
{
    private T _element0;
}
