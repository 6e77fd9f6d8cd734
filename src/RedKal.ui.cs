/*
 * Declares enumerations, a few small interfaces, a two-slot inline buffer, a delegate and an
 * exception type that carries an enum value. Many of the enums give several names to one value, so
 * code that compares values treats those names as one, while code that turns a value back into a
 * name gets only one of them. Several enums attach attributes to their members, and those
 * attributes are read per member field. IColorSpace extends IColorTransform with static abstract
 * members, so a generic method constrained to it can call the conversion and read the white point
 * without an instance.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;

/// <summary>
/// Each value packs four bytes as 0xRRGGBBAA, with alpha in the low byte: Red 4278190335 is
/// 0xFF0000FF, Black 255 is 0x000000FF, and Transparent 0 has zero alpha.
/// </summary>
public enum NamedColor : uint
{
    Transparent = 0u,
    Red = 4278190335u,
    Lime = 16711935u,
    Green = 8388863u,
    Blue = 65535u,
    Navy = 33023u,
    Yellow = 4294902015u,
    Cyan = 16777215u,
    Magenta = 4278255615u,
    Maroon = 2147483903u,
    Purple = 2147516671u,
    Teal = 8421631u,
    Black = 255u,
    White = 4294967295u,
    Gray = 2155905279u,
    AliceBlue = 4042850303u,
    AntiqueWhite = 4209760255u,
    Aquamarine = 2147472639u,
    Azure = 4043309055u,
    Beige = 4126530815u,
    Bisque = 4293182719u,
    BlanchedAlmond = 4293643775u,
    BlueViolet = 2318131967u,
    Brown = 2771004159u,
    BurlyWood = 3736635391u,
    CadetBlue = 1604231423u,
    Chartreuse = 2147418367u,
    Chocolate = 3530104575u,
    Coral = 4286533887u,
    CornflowerBlue = 1687547391u,
    Cornsilk = 4294499583u,
    Crimson = 3692313855u,
    DarkBlue = 35839u,
    DarkCyan = 9145343u,
    DarkGoldenRod = 3095792639u,
    DarkGray = 2846468607u,
    DarkGreen = 6553855u,
    DarkKhaki = 3182914559u,
    DarkMagenta = 2332068863u,
    DarkOliveGreen = 1433087999u,
    Darkorange = 4287365375u,
    DarkOrchid = 2570243327u,
    DarkRed = 2332033279u,
    DarkSalmon = 3918953215u,
    DarkSeaGreen = 2411499519u,
    DarkSlateBlue = 1211993087u,
    DarkSlateGray = 793726975u,
    DarkTurquoise = 13554175u,
    DarkViolet = 2483082239u,
    DeepPink = 4279538687u,
    DeepSkyBlue = 12582911u,
    DimGray = 1768516095u,
    DodgerBlue = 512819199u,
    Feldspar = 3516036607u,
    FireBrick = 2988581631u,
    FloralWhite = 4294635775u,
    ForestGreen = 579543807u,
    Gainsboro = 3705462015u,
    GhostWhite = 4177068031u,
    Gold = 4292280575u,
    GoldenRod = 3668254975u,
    GreenYellow = 2919182335u,
    HoneyDew = 4043305215u,
    HotPink = 4285117695u,
    IndianRed = 3445382399u,
    Indigo = 1258324735u,
    Ivory = 4294963455u,
    Khaki = 4041641215u,
    Lavender = 3873897215u,
    LavenderBlush = 4293981695u,
    LawnGreen = 2096890111u,
    LemonChiffon = 4294626815u,
    LightBlue = 2916673279u,
    LightCoral = 4034953471u,
    LightCyan = 3774873599u,
    LightGoldenRodYellow = 4210742015u,
    LightGrey = 3553874943u,
    LightGreen = 2431553791u,
    LightPink = 4290167295u,
    LightSalmon = 4288707327u,
    LightSeaGreen = 548580095u,
    LightSkyBlue = 2278488831u,
    LightSlateBlue = 2221998079u,
    LightSlateGray = 2005441023u,
    LightSteelBlue = 2965692159u,
    LightYellow = 4294959359u,
    LimeGreen = 852308735u,
    Linen = 4210091775u,
    MediumAquaMarine = 1724754687u,
    MediumBlue = 52735u,
    MediumOrchid = 3126187007u,
    MediumPurple = 2473646335u,
    MediumSeaGreen = 1018393087u,
    MediumSlateBlue = 2070474495u,
    MediumSpringGreen = 16423679u,
    MediumTurquoise = 1221709055u,
    MediumVioletRed = 3340076543u,
    MidnightBlue = 421097727u,
    MintCream = 4127193855u,
    MistyRose = 4293190143u,
    Moccasin = 4293178879u,
    NavajoWhite = 4292783615u,
    OldLace = 4260751103u,
    Olive = 2155872511u,
    OliveDrab = 1804477439u,
    OrangeYellow = 4289003775u,
    Orange = 4286578943u,
    OrangeRed = 4282712319u,
    Orchid = 3664828159u,
    PaleGoldenRod = 4008225535u,
    PaleGreen = 2566625535u,
    PaleTurquoise = 2951671551u,
    PaleVioletRed = 3631256575u,
    PapayaWhip = 4293907967u,
    PeachPuff = 4292524543u,
    Peru = 3448061951u,
    Pink = 4290825215u,
    Plum = 3718307327u,
    PowderBlue = 2967529215u,
    RosyBrown = 3163525119u,
    RoyalBlue = 1097458175u,
    SaddleBrown = 2336560127u,
    Salmon = 4202722047u,
    SandyBrown = 4104413439u,
    SeaGreen = 780883967u,
    SeaShell = 4294307583u,
    Sienna = 2689740287u,
    Silver = 3233857791u,
    SkyBlue = 2278484991u,
    SlateBlue = 1784335871u,
    SlateGray = 1887473919u,
    Snow = 4294638335u,
    SpringGreen = 16744447u,
    SteelBlue = 1182971135u,
    Tan = 3535047935u,
    Thistle = 3636451583u,
    Tomato = 4284696575u,
    Turquoise = 1088475391u,
    Violet = 4001558271u,
    VioletRed = 3491795199u,
    Wheat = 4125012991u,
    WhiteSmoke = 4126537215u,
    YellowGreen = 2597139199u,
    /// <summary>
    /// Aqua equals Cyan and Fuchsia equals Magenta, so parsing either name gives the same value,
    /// and turning that value back into text may return either name.
    /// </summary>
    Aqua = 16777215u,
    Fuchsia = 4278255615u,
}

/// <summary>
/// The members fall into bands: calendar units below 10, plain units from 11 to 24, Unix units from
/// 31 to 44, date formats from 50 to 55, and then 100.
/// </summary>
public enum SuffixLevel : int
{
    None = 0,
    Weeks = 1,
    Months = 2,
    Quarters = 3,
    Ticks = 11,
    Microseconds = 12,
    Milliseconds = 15,
    Seconds = 18,
    Minutes = 20,
    Hours = 22,
    Days = 24,
    /// <summary>
    /// Each Unix member is its plain counterpart plus 20, for example Ticks 11 to UnixTicks 31 and
    /// Days 24 to UnixDays 44, so adding or removing 20 moves between the two bands.
    /// </summary>
    UnixTicks = 31,
    UnixMicroseconds = 32,
    UnixMilliseconds = 35,
    UnixSeconds = 38,
    UnixMinutes = 40,
    UnixHours = 42,
    UnixDays = 44,
    ShortDate = 50,
    Date = 51,
    DateHour = 52,
    DateMinute = 53,
    DateSecond = 54,
    DateMillisecond = 55,
    Level100 = 100,
    /// <summary>
    /// These two are aliases for 11 and 55, not new values, so a switch cannot have separate cases
    /// for them and for Ticks or DateMillisecond.
    /// </summary>
    TPlusOne = Ticks,
    TMinusTwelve = DateMillisecond,
}

/// <summary>
/// InlineArray(2) makes the runtime lay out two T values inline, one after another, from the single
/// field below, so the buffer lives wherever the struct lives and is indexed through its span
/// conversion.
/// </summary>
[StructLayout(LayoutKind.Auto)]
[InlineArray(2)]
internal struct PairBuffer2<T>
{
    /// <summary>
    /// An inline array must declare exactly one instance field, and that field's type sets the
    /// element type of both slots.
    /// </summary>
    private T element;
}

public enum SelectionMode : int
{
    First = 0,
    Second = 1,
    Third = 2,
    /// <summary>
    /// None and First are the same value 0, and Single and Second are the same value 1, so checks
    /// for None also match First.
    /// </summary>
    None = First,
    Single = Second,
}

public enum SlotIndex : int
{
    None = 0, // inferred: what a tip's content holds (ContentItem.GetContentKind), as bits label 1, text 2, icon 4
    LabelOnly = 1,
    TextOnly = 2,
    LabelText = 3,
    IconOnly = 4,
    LabelIcon = 5,
    IconText = 6,
    LabelTextIcon = 7,
}

public interface IBufferReader
{
    void Fill<T>(Span<T> buffer) where T : struct;
    bool TryReadInt(Span<byte> buffer, out int value);
}

/// <summary>
/// Each value appears under two member names, and the values follow a repeating pattern: 1000 to a
/// power, that divided by 8, 1024 to the same power, and that divided by 8. For example, 1000, 125,
/// 1024 and 128 come after 1. Because each pair shares a value, a lookup by value cannot tell its
/// two members apart, so anything read from a member's attribute must be reached through that
/// member's field.
/// </summary>
public enum Magnitude : ulong
{
    /// <summary>
    /// Only the first pair carries 'B' as its character, and every later pair carries U+200B, the
    /// zero-width space.
    /// </summary>
    [BorderAttribute("", "", 'B', default(ByteKind))]
    Magnitude01 = 1ul,
    [BorderAttribute("", "", 'B', default(ByteKind))]
    Magnitude02 = 1ul,
    [BorderAttribute("", "", '\u200B', default(ByteKind))]
    Magnitude03 = 1000ul,
    [BorderAttribute("", "", '\u200B', default(ByteKind))]
    Magnitude04 = 1000ul,
    [BorderAttribute("", "", '\u200B', default(ByteKind))]
    Magnitude05 = 125ul,
    [BorderAttribute("", "", '\u200B', default(ByteKind))]
    Magnitude06 = 125ul,
    [BorderAttribute("", "", '\u200B', default(ByteKind))]
    Magnitude07 = 1024ul,
    [BorderAttribute("", "", '\u200B', default(ByteKind))]
    Magnitude08 = 1024ul,
    [BorderAttribute("", "", '\u200B', default(ByteKind))]
    Magnitude09 = 128ul,
    [BorderAttribute("", "", '\u200B', default(ByteKind))]
    Magnitude10 = 128ul,
    [BorderAttribute("", "", '\u200B', default(ByteKind))]
    Magnitude11 = 1000000ul,
    [BorderAttribute("", "", '\u200B', default(ByteKind))]
    Magnitude12 = 1000000ul,
    [BorderAttribute("", "", '\u200B', default(ByteKind))]
    Magnitude13 = 125000ul,
    [BorderAttribute("", "", '\u200B', default(ByteKind))]
    Magnitude14 = 125000ul,
    [BorderAttribute("", "", '\u200B', default(ByteKind))]
    Magnitude15 = 1048576ul,
    [BorderAttribute("", "", '\u200B', default(ByteKind))]
    Magnitude16 = 1048576ul,
    [BorderAttribute("", "", '\u200B', default(ByteKind))]
    Magnitude17 = 131072ul,
    [BorderAttribute("", "", '\u200B', default(ByteKind))]
    Magnitude18 = 131072ul,
    [BorderAttribute("", "", '\u200B', default(ByteKind))]
    Magnitude19 = 1000000000ul,
    [BorderAttribute("", "", '\u200B', default(ByteKind))]
    Magnitude20 = 1000000000ul,
    [BorderAttribute("", "", '\u200B', default(ByteKind))]
    Magnitude21 = 125000000ul,
    [BorderAttribute("", "", '\u200B', default(ByteKind))]
    Magnitude22 = 125000000ul,
    [BorderAttribute("", "", '\u200B', default(ByteKind))]
    Magnitude23 = 1073741824ul,
    [BorderAttribute("", "", '\u200B', default(ByteKind))]
    Magnitude24 = 1073741824ul,
    [BorderAttribute("", "", '\u200B', default(ByteKind))]
    Magnitude25 = 134217728ul,
    [BorderAttribute("", "", '\u200B', default(ByteKind))]
    Magnitude26 = 134217728ul,
    [BorderAttribute("", "", '\u200B', default(ByteKind))]
    Magnitude27 = 1000000000000ul,
    [BorderAttribute("", "", '\u200B', default(ByteKind))]
    Magnitude28 = 1000000000000ul,
    [BorderAttribute("", "", '\u200B', default(ByteKind))]
    Magnitude29 = 125000000000ul,
    [BorderAttribute("", "", '\u200B', default(ByteKind))]
    Magnitude30 = 125000000000ul,
    [BorderAttribute("", "", '\u200B', default(ByteKind))]
    Magnitude31 = 1099511627776ul,
    [BorderAttribute("", "", '\u200B', default(ByteKind))]
    Magnitude32 = 1099511627776ul,
    [BorderAttribute("", "", '\u200B', default(ByteKind))]
    Magnitude33 = 137438953472ul,
    [BorderAttribute("", "", '\u200B', default(ByteKind))]
    Magnitude34 = 137438953472ul,
    [BorderAttribute("", "", '\u200B', default(ByteKind))]
    Magnitude35 = 1000000000000000ul,
    [BorderAttribute("", "", '\u200B', default(ByteKind))]
    Magnitude36 = 1000000000000000ul,
    [BorderAttribute("", "", '\u200B', default(ByteKind))]
    Magnitude37 = 125000000000000ul,
    [BorderAttribute("", "", '\u200B', default(ByteKind))]
    Magnitude38 = 125000000000000ul,
    [BorderAttribute("", "", '\u200B', default(ByteKind))]
    Magnitude39 = 1125899906842624ul,
    [BorderAttribute("", "", '\u200B', default(ByteKind))]
    Magnitude40 = 1125899906842624ul,
    [BorderAttribute("", "", '\u200B', default(ByteKind))]
    Magnitude41 = 140737488355328ul,
    [BorderAttribute("", "", '\u200B', default(ByteKind))]
    Magnitude42 = 140737488355328ul,
    [BorderAttribute("", "", '\u200B', default(ByteKind))]
    Magnitude43 = 1000000000000000000ul,
    [BorderAttribute("", "", '\u200B', default(ByteKind))]
    Magnitude44 = 1000000000000000000ul,
    [BorderAttribute("", "", '\u200B', default(ByteKind))]
    Magnitude45 = 125000000000000000ul,
    [BorderAttribute("", "", '\u200B', default(ByteKind))]
    Magnitude46 = 125000000000000000ul,
    /// <summary>
    /// The largest value, 1152921504606846976, is 2 to the 60th, which is 1024 to the 6th, so every
    /// member fits in ulong and also in long.
    /// </summary>
    [BorderAttribute("", "", '\u200B', default(ByteKind))]
    Magnitude47 = 1152921504606846976ul,
    [BorderAttribute("", "", '\u200B', default(ByteKind))]
    Magnitude48 = 1152921504606846976ul,
    [BorderAttribute("", "", '\u200B', default(ByteKind))]
    Magnitude49 = 144115188075855872ul,
    [BorderAttribute("", "", '\u200B', default(ByteKind))]
    Magnitude50 = 144115188075855872ul,
}

/// <summary>
/// HWC, CHW and CWH reuse 0, 1 and 2, so each is the same value as X, Y or Z.
/// </summary>
public enum RetryState : int
{
    X = 0,
    Y = 1,
    Z = 2,
    HWC = 0,
    CHW = 1,
    CWH = 2,
}

/// <summary>
/// The styles are single bits that can be combined, but there is no Flags attribute. A combination
/// such as Bold | Italic (3) therefore prints as its number, not as a list of names.
/// </summary>
public enum InlineStyle : int
{
    Regular = 0,
    [BorderAttribute("", 'B', default(ByteKind))]
    Bold = 1,
    [BorderAttribute("", 'I', default(ByteKind))]
    Italic = 2,
    [BorderAttribute("", 'U', default(ByteKind))]
    Underline = 4,
    [BorderAttribute("", 'S', default(ByteKind))]
    Strikethrough = 8,
    [BorderAttribute("", 'C', default(ByteKind))]
    Code = 16,
    /// <summary>
    /// Link skips the bits for 32 to 128 and sits at 256, so those three bits carry no style.
    /// </summary>
    [BorderAttribute("", 'L', default(ByteKind))]
    Link = 256,
}

/// <summary>
/// Locations are bits that can be combined with | and tested with &amp;.
/// </summary>
public enum StorageLocation : int
{
    None = 0,
    User = 1,
    Roaming = 2,
    Machine = 4,
    WorkDir = 8,
    /// <summary>
    /// Environment shares bit 8 with WorkDir, so neither can be told apart from the other in a
    /// mask.
    /// </summary>
    Environment = 8,
    AppDir = 16,
    Temp = 32,
    /// <summary>
    /// 7 is User | Roaming | Machine (1 + 2 + 4).
    /// </summary>
    ResettableSettings = 7,
    /// <summary>
    /// 31 covers bits 1 through 16, which are User, Roaming, Machine, WorkDir and AppDir. It does
    /// not include Temp (32), so a test of a value against All is false for the Temp bit.
    /// </summary>
    All = 31,
}

/// <summary>
/// The method is static abstract, so it is called as T.Convert inside a generic method whose T is
/// constrained to this interface. It maps three inputs to three outputs through out parameters
/// instead of a return value.
/// </summary>
public interface IColorTransform
{
    static abstract void Convert(float a, float b, float c, out float x, out float y, out float z);
}

/// <summary>
/// The members are single bits 0 through 11, each twice the previous one, with Empty as no bits.
/// </summary>
public enum BitFlags : int
{
    Empty = 0,
    Bit0 = 1,
    Bit1 = 2,
    Bit2 = 4,
    Bit3 = 8,
    Bit4 = 16,
    Bit5 = 32,
    Bit6 = 64,
    Bit7 = 128,
    Bit8 = 256,
    Bit9 = 512,
    Bit10 = 1024,
    Bit11 = 2048,
}

public enum Quadrant : int
{
    Skip = 0, // default(Quadrant) where CoreUtilities.ToDictionaryInto defaults to Skip; Overwrite/Throw order inferred
    Overwrite = 1,
    Throw = 2,
    Fourth = 3,
}

/// <summary>
/// The enum constraint allows T to be any enum type, and the field keeps the value given when the
/// instance was built.
/// </summary>
public class EnumBox<T> : BaseException, IEnumHolder where T : struct, Enum
{
    private readonly T value;

    /// <summary>
    /// State, message and inner exception go unchanged to the base constructor, and the value is
    /// stored after that constructor returns. Each of those three arguments defaults to null when
    /// left out.
    /// </summary>
    public EnumBox(T value, object state = null, string message = null, System.Exception innerException = null)
        : base(state, message, innerException) => this.value = value;
}

public enum Stage4 : int
{
    None = 0, // inferred: the names Mappings.MapKind switches on, in their order
    Started = 1,
    Completed = 2,
    Closed = 3,
    Stage42 = 4,
    Stage5 = 5,
}

/// <summary>
/// The values group by hundreds: 0 to 10, 100 to 103, 202 to 203, and 304 to 305.
/// </summary>
public enum ColorAdjustment : int
{
    Zero = 0,
    /// <summary>
    /// ZeroAlias is a second name for 0, so it compares equal to Zero.
    /// </summary>
    ZeroAlias = 0,
    Invert = 1,
    Complement = 2,
    XComplement = 3,
    YComplement = 4,
    Desaturate = 10,
    SaturateHalf = 100,
    DesaturateHalf = 101,
    LightenHalf = 102,
    DarkenHalf = 103,
    DarkenCmyk = 202,
    BrightenCmyk = 203,
    BrightenRgb = 304,
    DarkenRgb = 305,
}

/// <summary>
/// The byte base type limits values to 0 through 255, and the members leave gaps, for example
/// nothing between 0 and 7.
/// </summary>
public enum Priority5 : byte
{
    None = 0,
    Counted = 7,
    Priority8 = 8,
    Dated = 11,
    Metered = 14,
    Priority15 = 15,
}

public enum Phase : int
{
    Phase0 = 0,
    Fire = 1,
    Earth = 2,
    Air = 3,
    Water = 4,
}

/// <summary>
/// The single bits are 0 through 3 and 16 through 19, and the named combinations below are built
/// from them.
/// </summary>
public enum FlagSet2 : ulong
{
    None = 0ul,
    Bit0 = 1ul,
    Bit1 = 2ul,
    Bit2 = 4ul,
    Bit3 = 8ul,
    Bit16 = 65536ul,
    Bit17 = 131072ul,
    Bit18 = 262144ul,
    Bit19 = 524288ul,
    /// <summary>
    /// 3 is Bit0 | Bit1.
    /// </summary>
    ReadWrite = 3ul,
    /// <summary>
    /// 262159 is Bit18 plus the low four bits (262144 + 15). CombinedB adds Bit16 (327695), and
    /// CombinedC adds Bit17 instead (393231). None of the combinations uses Bit19.
    /// </summary>
    CombinedA = 262159ul,
    CombinedB = 327695ul,
    CombinedC = 393231ul,
}

public enum Grade : int
{
    Primary = 0, // inferred: the layout of a tip's content (TipsHost.ShowTip), the primary one the default
    Secondary = 1,
    Grade2 = 2,
}

public enum Ordinal2 : int
{
    Value0 = 0,
    Value1 = 1,
    Value2 = 2,
    Value3 = 3,
    Value4 = 4,
}

/// <summary>
/// Adding a static abstract WhitePoint lets generic code read T.WhitePoint next to T.Convert, with
/// both resolved from the type argument.
/// </summary>
public interface IColorSpace : IColorTransform
{
    static abstract MeasureSet WhitePoint { get; }
}

public enum Selection : int
{
    None = 0, // inferred: ComboBoxBase's densities; 2 and 4 single parts, 6 both
    Option1 = 1,
    Partial = 2,
    Option4 = 4,
    All = 6,
}

public enum Toggle2 : int
{
    Off = 0,
    On = 1,
}

/// <summary>
/// The parameter is object, so a value type passed to the handler is boxed.
/// </summary>
internal delegate void ObjectHandler(object value);

/// <summary>
/// Marker0Alias equals Marker0, and both are 0.
/// </summary>
public enum Marker : byte
{
    Marker0 = 0,
    Marker0Alias = 0,
    PlainText = 1,
    Json = 2,
    Marker3 = 3,
    Marker4 = 4,
    Marker5 = 5,
}

/// <summary>
/// Layer3 is declared last but has value 3. Enum.GetValues returns members ordered by value, not by
/// declaration, and no member has 5.
/// </summary>
public enum Layer : int
{
    Layer0 = 0,
    Layer1 = 1,
    Layer2 = 2,
    Layer4 = 4,
    Layer6 = 6,
    Layer7 = 7,
    Layer3 = 3,
}

/// <summary>
/// T must be a reference type. The token is passed to LoadAsync so that a caller can cancel the
/// load.
/// </summary>
public interface IAsyncProvider<T> : IAsyncSource where T : class
{
    Task<T> LoadAsync(CancellationToken cancellationToken);
}

/// <summary>
/// Phase0 through Phase7 are one bit each, from 1 to 128. Each bit carries one attribute without a
/// Key and, except for Phase2 and Phase6, a second one with a Key.
/// </summary>
public enum ByteMask : byte
{
    None = 0,
    [BorderAttribute("", "", "", '\u200B', "", "", "", default(ByteKind))]
    [BorderAttribute("", "", "", '\u200B', "", "", "", default(ByteKind), Key = "")]
    Phase0 = 1,
    [BorderAttribute("", "", "", '\u200B', "", "", "", default(ByteKind))]
    [BorderAttribute("", "", "", '\u200B', "", "", "", default(ByteKind), Key = "")]
    Phase1 = 2,
    /// <summary>
    /// Phase2 and Phase6 carry only the attribute without a Key, so a lookup for the keyed form
    /// finds nothing on them.
    /// </summary>
    [BorderAttribute("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Phase2 = 4,
    [BorderAttribute("", "", "", '\u200B', "", "", "", default(ByteKind))]
    [BorderAttribute("", "", "", '\u200B', "", "", "", default(ByteKind), Key = "")]
    Phase3 = 8,
    [BorderAttribute("", "", "", '\u200B', "", "", "", default(ByteKind))]
    [BorderAttribute("", "", "", '\u200B', "", "", "", default(ByteKind), Key = "")]
    Phase4 = 16,
    [BorderAttribute("", "", "", '\u200B', "", "", "", default(ByteKind))]
    [BorderAttribute("", "", "", '\u200B', "", "", "", default(ByteKind), Key = "")]
    Phase5 = 32,
    [BorderAttribute("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Phase6 = 64,
    [BorderAttribute("", "", "", '\u200B', "", "", "", default(ByteKind))]
    [BorderAttribute("", "", "", '\u200B', "", "", "", default(ByteKind), Key = "")]
    Phase7 = 128,
    /// <summary>
    /// Examples: Phases0And4 is 1 + 16 = 17, Above is 2 + 4 + 8 = 14, and Below is 32 + 64 + 128 =
    /// 224.
    /// </summary>
    Phases0And4 = Phase0 | Phase4,
    Phases1And3 = Phase1 | Phase3,
    Above = Phase1 | Phase2 | Phase3,
    Phases5And7 = Phase5 | Phase7,
    Below = Phase5 | Phase6 | Phase7,
    Positive = Phase1 | Phase7,
    Negative = Phase3 | Phase5,
    /// <summary>
    /// 131 is Phase0 | Phase1 | Phase7 (1 + 2 + 128), the bits on either side of Phase0. 56 is
    /// Phase3 | Phase4 | Phase5 (8 + 16 + 32), the bits around Phase4. 68 is Phase2 | Phase6 (4 +
    /// 64).
    /// </summary>
    Flag131 = 131,
    Flag56 = 56,
    Flag68 = 68,
    EvenPhases = Phase0 | Phase2 | Phase4 | Phase6,
    /// <summary>
    /// 170 is the four odd phases (2 + 8 + 32 + 128), the complement of EvenPhases (85). 238 is
    /// every bit except Phase0 and Phase4 (255 − 17), the complement of Flat.
    /// </summary>
    Flag170 = 170,
    Flag238 = 238,
    Flag255 = 255,
    All = Flag255,
    // The eighths of a cycle from its upward zero crossing (Phase0) through its peak (Phase2), its downward crossing (Phase4) and its
    // trough (Phase6), under the names the callers read:
    // the trend of a value (PageValue.TrendKind), a group's rating (Quartet.ClassifyRating, TextFormatter), their symbols
    // (MarketFormatting), the compass points of a cell's trend (MeasurementCell) and the copy and export parts.
    Neutral = Phase0,
    Cross = Phase4,
    Reversal = Phase4,
    Peak = Phase2,
    Top = Phase2,
    Ceiling = Phase2,
    Maximum = Phase2,
    Trough = Phase6,
    Bottom = Phase6,
    Floor = Phase6,
    Minimum = Phase6,
    Up = Phase1,
    RisingPositive = Phase1,
    UpWeak = Phase3,
    RisingNegative = Phase3,
    Down = Phase5,
    FallingNegative = Phase5,
    Declining = Phase5,
    DownWeak = Phase7,
    FallingPositive = Phase7,
    Recovering = Phase7,
    Rising = Phases1And3,
    NearMaximum = Phases1And3,
    Falling = Phases5And7,
    NearMinimum = Phases5And7,
    FlatPositive = Phase0,
    Zero = Phase0,
    FlatNegative = Phase4,
    Critical = Phase4,
    Flat = Phases0And4,
    Emphasized = EvenPhases,
    North = Phase0,
    NorthEast = Phase1,
    East = Phase2,
    SouthEast = Phase3,
    South = Phase4,
    SouthWest = Phase5,
    West = Phase6,
    NorthWest = Phase7,
    /// <summary>
    /// These three reuse the first three bits, so in a mask they cannot be told apart from Neutral,
    /// Up and Peak or their other aliases.
    /// </summary>
    Results = Phase0,
    Header = Phase1,
    Remark = Phase2,
}

/// <summary>
/// Both timestamps are nullable, so an implementer can report having no first or last time by
/// returning null.
/// </summary>
public interface ITimestamped2
{
    DateTime? FirstTimestamp { get; }
    DateTime? LastTimestamp { get; }
}

/// <summary>
/// Digit0Alias equals None. Standard, Pro and Enterprise take 1 to 3, and the plain digit names
/// take 4 to 9.
/// </summary>
public enum Digit : byte
{
    None = 0,
    Digit0Alias = 0,
    Standard = 1,
    Pro = 2,
    Enterprise = 3,
    Digit4 = 4,
    Digit5 = 5,
    Digit6 = 6,
    Digit7 = 7,
    Digit8 = 8,
    Digit9 = 9,
}

/// <summary>
/// Each member from 0 to 10 carries its display character as an attribute: '0' through '9', and 'X'
/// for 10.
/// </summary>
public enum DigitSymbol : byte
{
    [BorderAttribute("", "", "", '0', "", "", "", default(ByteKind))]
    Symbol0 = 0,
    [BorderAttribute("", "", "", '1', "", "", "", default(ByteKind))]
    Symbol1 = 1,
    [BorderAttribute("", "", "", '2', "", "", "", default(ByteKind))]
    Symbol2 = 2,
    [BorderAttribute("", "", "", '3', "", "", "", default(ByteKind))]
    Symbol3 = 3,
    [BorderAttribute("", "", "", '4', "", "", "", default(ByteKind))]
    Symbol4 = 4,
    [BorderAttribute("", "", "", '5', "", "", "", default(ByteKind))]
    Symbol5 = 5,
    [BorderAttribute("", "", "", '6', "", "", "", default(ByteKind))]
    Symbol6 = 6,
    [BorderAttribute("", "", "", '7', "", "", "", default(ByteKind))]
    Symbol7 = 7,
    [BorderAttribute("", "", "", '8', "", "", "", default(ByteKind))]
    Symbol8 = 8,
    [BorderAttribute("", "", "", '9', "", "", "", default(ByteKind))]
    Symbol9 = 9,
    [BorderAttribute("", "", "", 'X', "", "", "", default(ByteKind))]
    SymbolX = 10,
    /// <summary>
    /// The alias members below reuse values 0, 2, 5, 8 and 10 but have no attribute. Reading the
    /// attribute through an alias field finds none, while reading it through the matching Symbol
    /// field finds the character.
    /// </summary>
    Digit0Alt = 0,
    Digit5Alt = 5,
    TenAlt = 10,
    Digit0Alt2 = 0,
    Digit2Alt = 2,
    Digit5Alt2 = 5,
    Digit8Alt = 8,
    TenAlt2 = 10,
    TenAlt3 = 10,
    TenAlt4 = 10,
}

public enum Axis2 : int
{
    Axis0 = 0,
    Axis1 = 1,
    Axis22 = 2,
    Axis3 = 3,
}

public enum Switch3 : int
{
    Disabled = 0,
    Enabled = 1,
}
