namespace QuaraRa;
using System;
using System.Numerics;

public static partial class ColorConversion
{
  /// <summary>
  /// Paints the view as a strip of the space <typeparamref name="TSpace"/>: along the strip (rows when
  /// <paramref name="cursor"/> is vertical, columns otherwise) one component runs from 0 to 1, the
  /// other two stay at <paramref name="x"/> and <paramref name="y"/>. <paramref name="state"/> says which
  /// component runs: HWC the first, CHW the second, CWH the third.
  /// </summary>
  /// <param name="corner">A Bottom corner lets a vertical strip run upward (as a vertical slider's
  /// value does), a Top corner downward; a horizontal strip runs rightward.</param>
  private static unsafe BlockView<T0,T1> ConvertColorVia<TSpace,T0,T1>(BlockView<T0,T1> view, RetryState state, float x, float y, ResizeCursor cursor, BoxCorner corner)
    where TSpace : IColorTransform where T0 : unmanaged, IPixelConverter<T0,T1>, IRefAccessor<T1> where T1 : unmanaged, INumber<T1>, IMinMaxValue<T1>
  {
    bool vertical = cursor != ResizeCursor.Horizontal;
    bool upward = corner is BoxCorner.BottomLeft or BoxCorner.BottomRight;
    int width = view.Right, height = view.Bottom;
    int length = vertical ? height : width;
    int running = (int)state;
    if (running is < 0 or > 2)
    {
      throw new ArgumentOutOfRangeException(nameof(state));
    }
    for (int row = 0; row < height; row++)
    {
      T0* pixels = (T0*)(view.OriginBytes + (long)row * view.Stride);
      for (int column = 0; column < width; column++)
      {
        int step = vertical ? (upward ? height - 1 - row : row) : column;
        float t = length > 1 ? (float)step / (length - 1) : 0f;
        Vector3 components = running switch { 0 => new Vector3(t, x, y), 1 => new Vector3(x, t, y), _ => new Vector3(x, y, t) };
        WritePixel<TSpace,T0,T1>(ref pixels[column], components);
      }
    }
    return view;
  }

  /// <summary>
  /// Paints the view as a plane of the space <typeparamref name="TSpace"/>: the component
  /// <paramref name="from"/> (X, Y or Z) runs from 0 to 1 across, the component <paramref name="to"/>
  /// from 0 to 1 up or down, and the third stays at <paramref name="amount"/>.
  /// </summary>
  /// <param name="corner">The corner where both running components are 0.</param>
  private static unsafe BlockView<T0,T1> ConvertColorToVia<TSpace,T0,T1>(BlockView<T0,T1> view, RetryState from, RetryState to, float amount, BoxCorner corner)
    where TSpace : IColorTransform where T0 : unmanaged, IPixelConverter<T0,T1>, IRefAccessor<T1> where T1 : unmanaged, INumber<T1>, IMinMaxValue<T1>
  {
    int across = (int)from, down = (int)to;
    if (across is < 0 or > 2 || down is < 0 or > 2 || across == down)
    {
      throw new ArgumentException(nameof(to));
    }
    bool upward = corner is BoxCorner.BottomLeft or BoxCorner.BottomRight;
    bool leftward = corner is BoxCorner.BottomRight or BoxCorner.TopRight;
    int width = view.Right, height = view.Bottom;
    Span<float> components = stackalloc float[3];
    components[3 - across - down] = amount;
    for (int row = 0; row < height; row++)
    {
      T0* pixels = (T0*)(view.OriginBytes + (long)row * view.Stride);
      components[down] = height > 1 ? (float)(upward ? height - 1 - row : row) / (height - 1) : 0f;
      for (int column = 0; column < width; column++)
      {
        components[across] = width > 1 ? (float)(leftward ? width - 1 - column : column) / (width - 1) : 0f;
        WritePixel<TSpace,T0,T1>(ref pixels[column], new Vector3(components[0], components[1], components[2]));
      }
    }
    return view;
  }

  /// <summary>Writes the colour of the space's components into a pixel, each channel scaled to the
  /// channel type's range (0 to 255 for bytes, 0 to 1 for floating point) and clamped.</summary>
  private static void WritePixel<TSpace,T0,T1>(ref T0 pixel, Vector3 components)
    where TSpace : IColorTransform where T0 : unmanaged, IPixelConverter<T0,T1>, IRefAccessor<T1> where T1 : unmanaged, INumber<T1>, IMinMaxValue<T1>
  {
    TSpace.Convert(components.X, components.Y, components.Z, out float red, out float green, out float blue);
    bool integral = T1.CreateTruncating(0.5f) == T1.Zero;
    float scale = integral ? float.CreateTruncating(T1.MaxValue) : 1f;
    float rounding = integral ? 0.5f : 0f;
    pixel[0] = T1.CreateSaturating(Math.Clamp(red, 0f, 1f) * scale + rounding);
    pixel[1] = T1.CreateSaturating(Math.Clamp(green, 0f, 1f) * scale + rounding);
    pixel[2] = T1.CreateSaturating(Math.Clamp(blue, 0f, 1f) * scale + rounding);
  }
}
