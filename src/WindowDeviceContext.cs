using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Контекст устройства окна, полученный через <see cref="Graphics"/>.
/// </summary>
public ref struct WindowDeviceContext
{
    /// <summary>
    /// Контекст для нулевого дескриптора окна.
    /// </summary>
    public static WindowDeviceContext Empty => new WindowDeviceContext(IntPtr.Zero);
    public WindowDeviceContext(IntPtr windowHandle)
    { this.Handle = windowHandle; this.GraphicsContext = Graphics.FromHwnd(windowHandle); this.Hdc = GraphicsContext.GetHdc(); }

    private Graphics GraphicsContext { get; }
    public IntPtr Handle { get; }
    public IntPtr Hdc { get; }

    /// <summary>
    /// Освобождает контекст устройства и объект рисования.
    /// </summary>
    public void Release() { GraphicsContext.ReleaseHdc(this.Hdc); GraphicsContext.Dispose(); }

    /// <summary>
    /// Сравнивает с другим контекстом.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    public bool IsSameAs(WindowDeviceContext other) => other.GraphicsContext == GraphicsContext && other.Handle == Handle && other.Hdc == Hdc;

    /// <summary>
    /// Проверяет равенство двух контекстов.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    public static bool AreEqual(WindowDeviceContext left, WindowDeviceContext right) => left.IsSameAs(right);

    /// <summary>
    /// Проверяет неравенство двух контекстов.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    public static bool AreNotEqual(WindowDeviceContext left, WindowDeviceContext right) => !left.IsSameAs(right);
}
