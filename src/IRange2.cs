using System.Numerics;

public interface IRange2<T> where T : struct, INumber<T>
{
    T Minimum { get; }

    T Maximum { get; }
}
