/*
 * Fixed inline array holding exactly two T values stored in place.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Auto)]
[InlineArray(2)]
internal struct PairCell<T>
{
    private T _element0;
}
