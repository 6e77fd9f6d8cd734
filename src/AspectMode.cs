/// <summary>
/// Unit of a measured value. The number ranges give the kind (see <c>UnitUtilities</c>):
/// below 32 unitless, 32-63 physical, 64-159 font-relative, 160-191 percentage, from 192 on frequency.
/// </summary>
public enum AspectMode : byte
{
    None = 0,
    none = None,
    Unspecified = 1,
    next = 2,
    Ratio = 3,
    Paper = 4,

    px = 32,
    pin = 33,
    pt = 34,
    Millimeter = 35,
    cm = 36,
    pcm = 37,
    inch = 38,
    Inch = inch,
    pinch = 39,

    yec = 64,
}
