/// <summary>Reads mouse wheel messages.</summary>
public static class WheelHelper
{
    /// <summary>The wheel turn of a WM_MOUSEWHEEL message's wParam (multiples of 120, negative towards the user).</summary>
    public static int GetDelta(nint wParam) => (short)(((long)wParam >> 16) & 0xFFFF);
}
