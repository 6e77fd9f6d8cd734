/// <summary>
/// How an area is fitted to the image it lies on (Arithmetic.Clip).
/// </summary>
public static class ClipOptions
{
    public enum Mode
    {
        /// <summary>The area is cut to the part that lies on the image.</summary>
        Shrink,
    }
}
