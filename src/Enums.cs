/// <summary>
/// Declares the program's enumerations, many of them value sets in which several members share one
/// number, so one number answers to several names. Many members carry one or two Border attributes.
/// Attributes sit on individual fields, so reading one goes by member name; a lookup by value
/// through Enum.GetName may return any of the aliases that share that value. StyleFlags,
/// ChannelFlags and FlagSet hold bit values, and FlagSet packs two 16-bit numbers into each of its
/// size members. No enum here carries the Flags attribute, so a combined bit value that no member
/// declares formats as a bare number.
/// </summary>
public enum ResizeCursor : byte
{
    [Border("", "", "", 'X', "", "", "", default(ByteKind))]
    Horizontal = 0,
    /// <summary>
    /// HorizontalEast, HorizontalWest and HorizontalBoth equal Horizontal (0). A switch may name
    /// only one of the four as a case label, and a comparison against any of them matches all four.
    /// Only their Border attributes tell them apart: 'X' on Horizontal, '↔' on the other three.
    /// </summary>
    [Border("", "", "", '↔', "", "", "", default(ByteKind))]
    HorizontalEast = 0,
    [Border("", "", "", '↔', "", "", "", default(ByteKind))]
    HorizontalWest = 0,
    [Border("", "", "", '↔', "", "", "", default(ByteKind))]
    HorizontalBoth = 0,
    [Border("", "", "", 'Y', "", "", "", default(ByteKind))]
    Vertical = 1,
    /// <summary>
    /// The three vertical names equal Vertical (1) in the same way, with '↕' in their attributes
    /// where Vertical has 'Y'.
    /// </summary>
    [Border("", "", "", '↕', "", "", "", default(ByteKind))]
    VerticalNorth = 1,
    [Border("", "", "", '↕', "", "", "", default(ByteKind))]
    VerticalSouth = 1,
    [Border("", "", "", '↕', "", "", "", default(ByteKind))]
    VerticalBoth = 1,
    // The page orientations the views print with (SetPageOrientation): a horizontal page is landscape, a vertical one portrait.
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Landscape = Horizontal,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Portrait = Vertical,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    OriginalSize = 2,    // the printer's own page orientation (SetPageOrientation leaves it alone)
    /// <summary>
    /// Default is 2, while default(ResizeCursor) and a zero-filled field are 0, which is Horizontal
    /// and Landscape. A field left unset therefore reads as Landscape, not as Default.
    /// </summary>
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Default = OriginalSize,
}

/// <summary>
/// Each single member is one bit of the byte, from Directory (1) up to Normalized (128), so all
/// eight bits are in use and every combination fits in 0–255.
/// </summary>
public enum StyleFlags : byte
{
    None = 0,
    Directory = 1,
    File = 2,
    ForwardSlash = 4,
    /// <summary>
    /// Flag1Or2 is Directory | File (1 | 2 = 3), so any value with both of those bits set, and no
    /// others, compares equal to it.
    /// </summary>
    Flag1Or2 = 3,
    FullyQualified = 8,
    Relative = 16,
    PartiallyQualified = 32,
    TrailingSeparator = 64,
    Normalized = 128,
    /// <summary>
    /// Flag8Or32 is FullyQualified | PartiallyQualified (8 | 32 = 40). Other combinations, such as
    /// Directory | ForwardSlash (5), have no member, so Enum.IsDefined returns false for them.
    /// </summary>
    Flag8Or32 = 40,
}

/// <summary>
/// Internal int-backed phases 0 to 6, each with a Border attribute. The aliases at the end carry
/// none, so an attribute lookup by one of their names finds nothing.
/// </summary>
internal enum ProcessPhase
{
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    None = 0,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    DateChange = 1,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Zoom = 2,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    ViewChange = 3,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    WorkDate = 4,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    SampleStep = 5,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    AutoNavigation = 6,
    // The same reasons under the other names their callers use: a new view's kind, a wheel step that scrolls (Single) or zooms (All).
    ViewMode = ViewChange,
    /// <summary>
    /// Single (1) and All (2) equal DateChange and Zoom, so a value stored as Single cannot later
    /// be told apart from DateChange.
    /// </summary>
    Single = DateChange,
    All = Zoom,
}

/// <summary>
/// Backed by byte. Standard is 0, so an unset Mode field reads as Standard.
/// </summary>
public enum Mode : byte
{
    Standard = 0,
    Extended = 1,
    Legacy = 2,
}

/// <summary>
/// The values fall into three blocks by their remainder mod 4. Remainder 0 holds Dash to Unknown
/// and Slot52–60, remainder 1 holds Arrow to Alarm and Slot53–61, and remainder 2 holds Check to
/// Info and Slot54–62. Within a block the values step by 4, apart from the jump to the Slot
/// members.
/// </summary>
public enum StatusSymbol : byte
{
    [Border("", "", '-', default(ByteKind), Label = "")]
    Dash = 0,
    [Border("", "", '•', default(ByteKind), Label = "")]
    Bullet = 4,
    [Border("", "", '⌚', default(ByteKind), Label = "")]
    Watch = 8,
    [Border("", "", '⏭', default(ByteKind), Label = "")]
    SkipNext = 12,
    [Border("", "", '?', default(ByteKind), Label = "")]
    Unknown = 16,
    /// <summary>
    /// The Slot members, like every alias in this enum, carry no Border attribute, unlike the named
    /// symbols.
    /// </summary>
    Slot52 = 52,
    Slot56 = 56,
    Slot60 = 60,
    [Border("", "", '→', default(ByteKind), Label = "")]
    Arrow = 1,
    /// <summary>
    /// ArrowAlias1 to ArrowAlias3 equal Arrow (1), so formatting the value 1 may print any of the
    /// four names.
    /// </summary>
    ArrowAlias1 = 1,
    ArrowAlias2 = 1,
    ArrowAlias3 = 1,
    [Border("", "", '↦', default(ByteKind), Label = "")]
    MapsTo = 5,
    MapsToAlias = 5,
    [Border("", "", '⇥', default(ByteKind), Label = "")]
    TabRight = 9,
    TabRightAlias = 9,
    [Border("", "", '⏸', default(ByteKind), Label = "")]
    Pause = 13,
    [Border("", "", '⏰', default(ByteKind), Label = "")]
    Alarm = 17,
    Slot53 = 53,
    Slot57 = 57,
    Slot61 = 61,
    [Border("", "", '✅', default(ByteKind), Label = "")]
    Check = 2,
    CheckAlias = 2,
    [Border("", "", '❌', default(ByteKind), Label = "")]
    Cross = 6,
    [Border("", "", '⚠', default(ByteKind), Label = "")]
    Warning = 10,
    [Border("", "", '↶', default(ByteKind), Label = "")]
    UndoArrow = 14,
    [Border("", "", '⌛', default(ByteKind), Label = "")]
    Hourglass = 18,
    [Border("", "", '⛔', default(ByteKind), Label = "")]
    NoEntry = 22,
    [Border("", "", '…', default(ByteKind), Label = "")]
    Ellipsis = 26,
    [Border("", "", '✓', default(ByteKind), Label = "")]
    Tick = 30,
    [Border("", "", 'ℹ', default(ByteKind), Label = "")]
    Info = 34,
    Slot54 = 54,
    Slot58 = 58,
    Slot62 = 62,
}

/// <summary>
/// Int-backed single bits 1 to 16 with no combined members; all five together make 31.
/// </summary>
public enum ChannelFlags
{
    None = 0,
    Flag1 = 1,
    Flag2 = 2,
    Flag4 = 4,
    Flag8 = 8,
    Flag16 = 16,
}

/// <summary>
/// Zero, One and Three each carry two Border attributes, which compiles only if BorderAttribute
/// allows multiple uses. Two and the alias members carry none.
/// </summary>
public enum Tier
{
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind), Key = "")]
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind), Key = "")]
    Zero = 0,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind), Key = "")]
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind), Key = "")]
    One = 1,
    OneAlias = 1,
    Two = 2,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind), Key = "")]
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind), Key = "")]
    Three = 3,
    ThreeAlias = 3,
    /// <summary>
    /// The aliases give each value several names: 0 is Exclusive, End and None; 1 is Inclusive and
    /// Normal; 2 is Shared and Standard; 3 is Throw. Tier.None is 0 and is therefore also
    /// default(Tier).
    /// </summary>
    Exclusive = Zero,
    End = Zero,
    Inclusive = One,
    Shared = Two,
    None = Zero,
    Normal = One,
    Standard = Two,
    Throw = Three,
}

/// <summary>
/// Int-backed levels 0–6. A cast from any other int is accepted but matches no member.
/// </summary>
public enum Level
{
    Level0 = 0,
    Level1 = 1,
    Level2 = 2,
    Level3 = 3,
    Level4 = 4,
    Level5 = 5,
    Level6 = 6,
}

/// <summary>
/// Byte-backed stages 0 to 7, each with a Border attribute; Stage0 is also the default value.
/// </summary>
public enum ProcessStage : byte
{
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Stage0 = 0,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Stage1 = 1,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Stage2 = 2,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Stage3 = 3,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Stage4 = 4,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Stage5 = 5,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Stage6 = 6,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Stage7 = 7,
}

public enum Month2
{
    /// <summary>
    /// January is 0, so a 1-based month number such as DateTime.Month needs one subtracted: month 3
    /// maps to (Month2)2, which is March.
    /// </summary>
    January = 0,
    February = 1,
    March = 2,
    April = 3,
    May = 4,
    June = 5,
    July = 6,
    August = 7,
    September = 8,
    October = 9,
    November = 10,
    December = 11,
    // the marker shapes of the trend view's legend (TrendViewSettings.LegendPosition)
    XMark = 12,
    Cross = 13,
    Line = 14,
    Circle = 15,
    CirclePlusRect = 16,
    Diamond = 17,
    Square = 18,
    StarSix = 19,
    Star = 20,
    Tempest = 21,
    Dot = 22,
    /// <summary>
    /// None (-1) lies below every month, while default(Month2) is January (0), not None.
    /// </summary>
    None = -1, // no marker shape: the chart colours the markers only while hovered
    // the chart's series types and marker shapes (ChartExporter.StyleSeries)
    Spline = 23,
    Fill = 24,
    Triangle = 25,
    Hexagon = 26,
    Pentagon = 27,
}

/// <summary>
/// Backed by long, with only Off (0) and On (1) named. Any other long casts in without error but
/// matches neither.
/// </summary>
internal enum Toggle3 : long
{
    Off = 0L,
    On = 1L,
}

/// <summary>
/// Backed by uint. None (0) is default(FlagSet), while the member named Default is Size48.
/// </summary>
public enum FlagSet : uint
{
    None = 0u,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Mask01 = 524296u,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Mask02 = 655370u,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Mask03 = 786444u,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Mask04 = 1048592u,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Mask05 = 1310740u,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Mask06 = 1572888u,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Mask07 = 2097184u,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Mask08 = 3145776u,
    // The icon sizes under the names the bitmap loaders use (width in the high 16 bits, height in the low).
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Size16 = Mask04,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Size24 = Mask06,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Size32 = Mask07,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Size48 = Mask08,
    // the label sizes of the trend view (S, M, L, XL) under the same sizes
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Small = Size16,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Medium = Size24,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Large = Size32,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    ExtraLarge = Size48,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    aicl = Size16, // LocaleEntry's sizes: aicl/aicm/aicn pick the 16/24/32 caches, aicj (default) the 48 one
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    aicm = Size24,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    aicn = Size32,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    aicj = Size48,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Default = Size48, // the size IconItem.FindIcon and the bitmap loaders take unless told
    /// <summary>
    /// ExportDefault also equals Size48 but, unlike Default and TipIcon, carries no Border
    /// attribute; the same holds for PointDetails.
    /// </summary>
    ExportDefault = Size48, // the size IconExportPanel saves the preview icon in
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    TipIcon = Size48, // the icon of a value tooltip (TimelineView passes Size48 for the same tip)
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Mask09 = 4194368u,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Mask10 = 4718664u,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Mask11 = 6291552u,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Mask12 = 6553700u,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Mask13 = 8388736u,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Mask14 = 12583104u,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Mask15 = 13107400u,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Mask16 = 16777472u,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Mask17 = 19661100u,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Mask18 = 26214800u,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Mask19 = 32768500u,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Mask20 = 33554944u,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Mask21 = 39322200u,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Mask22 = 45875900u,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Mask23 = 50332416u,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Mask24 = 52429600u,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Mask25 = 58983300u,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Mask26 = 65537000u,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Mask27 = 67109888u,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Mask28 = 72090700u,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Mask29 = 78644400u,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Mask30 = 85198100u,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Mask31 = 91751800u,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Mask32 = 91751900u,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Mask33 = 100664832u,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Mask34 = 104859200u,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Mask35 = 111412900u,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Mask36 = 117966600u,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Mask37 = 124520300u,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Mask38 = 131074000u,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Mask39 = 134219776u,
    PointDetails = Size48, // the icon of a chart point's tip
}

public enum Priority7
{
    Zero = 0,
    ZeroAlias = 0,
    One = 1,
    Two = 2,
    TwoAlias = 2,
    Three = 3,
    Default = Zero,
    Windows = One,
    Unix = Two,
    /// <summary>
    /// Both, All and Unspecified are 3, which equals Windows | Unix (1 | 2). Default, Zero and
    /// ZeroAlias are 0.
    /// </summary>
    Both = Three,
    All = Three,
    Unspecified = Three,
}

internal enum Quadrant2
{
    None = 0, // the scales TimelineOptions holds: items (Seconds), window (Hours), rows (Percent); DisplayedInCharts inferred = items, its first field
    ItemCount = 1,
    TimeWindow = 2,
    RowCount = 3,
    Seconds = ItemCount,
    Hours = TimeWindow,
    Percent = RowCount,
    /// <summary>
    /// DisplayedInCharts is 1, the same value as ItemCount and Seconds, so the three cannot be told
    /// apart once stored.
    /// </summary>
    DisplayedInCharts = ItemCount,
}
