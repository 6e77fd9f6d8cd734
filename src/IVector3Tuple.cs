/*
 * Exposes a Vector3 by reference as a three-item tuple whose ITuple items are its boxed
 * components.
 */
using System.Numerics;
using System.Runtime.CompilerServices;

public interface IVector3Tuple : IElementList<float>, IArity, ISpanCounter<float>, ITuple
{
    [System.Diagnostics.CodeAnalysis.UnscopedRef]
    ref Vector3 Vector { get; }

    static int IArity.Arity => 3;

    object ITuple.this[int index] => Vector[index];

    int ITuple.Length => 3;
}
