/// <summary>
/// A pixel type that converts to and from colours whose channels are of type TChannel; it is of fixed size,
/// so the views over raw pixels (RawGrid under BlockView) take it.
/// </summary>
public interface IPixelConverter<TSelf, TChannel> : IMeasurable where TSelf : struct, IPixelConverter<TSelf, TChannel>
{
}

/// <summary>
/// A pixel type whose channels have the value range of TChannel.
/// </summary>
public interface IChannelBounds<TChannel>
{
}

/// <summary>
/// An image view that starts at a pointer of type T.
/// </summary>
public interface IPointerSource<T>
{
}

/// <summary>
/// A pixel type of fixed size (RawGrid).
/// </summary>
public interface IMeasurable
{
}

/// <summary>
/// A pixel type whose channels are reached by reference.
/// </summary>
public interface IRefAccessor<TChannel>
{
    /// <summary>The channel <paramref name="channel"/>: 0 red, 1 green, 2 blue.</summary>
    [System.Diagnostics.CodeAnalysis.UnscopedRef]
    ref TChannel this[int channel] { get; }
}
