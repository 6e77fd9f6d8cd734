/*
 * Fixed inline array holding exactly four T values stored in place.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Auto)]
[InlineArray(4)]
internal struct QuadBuffer2<T>
{
    private T _element0;
}
