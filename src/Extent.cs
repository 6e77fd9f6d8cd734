using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Размеры сетки элементов <typeparamref name="T"/>: ширина, высота, шаг строки в байтах и байт на элемент.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public readonly struct Extent<T> where T : unmanaged
{
    private readonly int width;
    private readonly int height;
    private readonly int stride;
    private readonly int channels;

    public Extent(int width, int height, int stride)
    {
        this.width = width;
        this.height = height;
        this.stride = stride;
        channels = Unsafe.SizeOf<T>();
    }

    public int Width => width;

    public int Height => height;

    public int Stride => stride;

    /// <summary>
    /// Байт на элемент.
    /// </summary>
    public int Channels => channels;
}
