/*
 * Generic numeric width and height, limited to value types implementing INumber.
 */
using System.Numerics;

public interface IRange2<T> where T : struct, INumber<T>
{
    T Width { get; }

    T Height { get; }
}
