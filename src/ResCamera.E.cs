/// <summary>
/// Defines a catalogue of named output sizes, each member carrying its width and height as the
/// third and fourth arguments of a PaperSize attribute plus one or more AspectMode flags. The first
/// PaperSize argument names the member itself, so code that reads the attribute can get the member
/// back along with its numbers. Members fall into groups with separate numeric ranges: pixel
/// dimensions 1–62, ratios 101–114, paper and photo sizes 201–241, banners 301–318 and icons
/// 1001–1043. Only the pixel-dimension group also carries a BitRate attribute, which packs width
/// and height into one 32-bit value. The numbers are plain data; nothing here checks them against
/// each other.
/// </summary>
public enum DisplayFormat
{
    /// <summary>
    /// Unspecified is the only member with no attributes, and as the zero value it is what
    /// default(DisplayFormat) and an uninitialised field of this type hold.
    /// </summary>
    Unspecified = 0,

    /// <summary>
    /// Each attribute's first argument must name the member it decorates. The compiler accepts any
    /// member there, so a copied entry that keeps the old name compiles without error and points at
    /// the wrong member.
    /// </summary>
    [PaperSize(DisplayFormat.Dim160x120, "", 160, 120, AspectMode.None)]
    [BitRate<RegionOffset>((RegionOffset)((160u << 16) | 120u))]
    Dim160x120 = 1,

    [PaperSize(DisplayFormat.Dim240x160, "", 240, 160, AspectMode.None)]
    [BitRate<RegionOffset>((RegionOffset)((240u << 16) | 160u))]
    Dim240x160,

    [PaperSize(DisplayFormat.Dim320x240, "", 320, 240, AspectMode.None)]
    [BitRate<RegionOffset>((RegionOffset)((320u << 16) | 240u))]
    Dim320x240,

    [PaperSize(DisplayFormat.Dim400x240, "", 400, 240, AspectMode.None)]
    [BitRate<RegionOffset>((RegionOffset)((400u << 16) | 240u))]
    Dim400x240,

    [PaperSize(DisplayFormat.Dim480x320, "", 480, 320, AspectMode.None)]
    [BitRate<RegionOffset>((RegionOffset)((480u << 16) | 320u))]
    Dim480x320,

    [PaperSize(DisplayFormat.Dim640x480, "", 640, 480, AspectMode.None)]
    [BitRate<RegionOffset>((RegionOffset)((640u << 16) | 480u))]
    Dim640x480,

    [PaperSize(DisplayFormat.Dim768x480, "", 768, 480, AspectMode.None)]
    [BitRate<RegionOffset>((RegionOffset)((768u << 16) | 480u))]
    Dim768x480,

    [PaperSize(DisplayFormat.Dim854x480, "", 854, 480, AspectMode.None)]
    [BitRate<RegionOffset>((RegionOffset)((854u << 16) | 480u))]
    Dim854x480,

    [PaperSize(DisplayFormat.Dim800x600, "", 800, 600, AspectMode.None)]
    [BitRate<RegionOffset>((RegionOffset)((800u << 16) | 600u))]
    Dim800x600,

    [PaperSize(DisplayFormat.Dim960x640, "", 960, 640, AspectMode.None)]
    [BitRate<RegionOffset>((RegionOffset)((960u << 16) | 640u))]
    Dim960x640,

    [PaperSize(DisplayFormat.Dim1024x576, "", 1024, 576, AspectMode.None)]
    [BitRate<RegionOffset>((RegionOffset)((1024u << 16) | 576u))]
    Dim1024x576,

    [PaperSize(DisplayFormat.Dim1024x600, "", 1024, 600, AspectMode.None)]
    [BitRate<RegionOffset>((RegionOffset)((1024u << 16) | 600u))]
    Dim1024x600,

    [PaperSize(DisplayFormat.Dim1024x768, "", 1024, 768, AspectMode.None)]
    [BitRate<RegionOffset>((RegionOffset)((1024u << 16) | 768u))]
    Dim1024x768,

    [PaperSize(DisplayFormat.Dim1366x768, "", 1366, 768, AspectMode.None)]
    [BitRate<RegionOffset>((RegionOffset)((1366u << 16) | 768u))]
    Dim1366x768,

    [PaperSize(DisplayFormat.Dim1152x864, "", 1152, 864, AspectMode.None)]
    [BitRate<RegionOffset>((RegionOffset)((1152u << 16) | 864u))]
    Dim1152x864,

    [PaperSize(DisplayFormat.Dim1440x900, "", 1440, 900, AspectMode.None)]
    [BitRate<RegionOffset>((RegionOffset)((1440u << 16) | 900u))]
    Dim1440x900,

    [PaperSize(DisplayFormat.Dim1280x1024, "", 1280, 1024, AspectMode.None)]
    [BitRate<RegionOffset>((RegionOffset)((1280u << 16) | 1024u))]
    Dim1280x1024,

    [PaperSize(DisplayFormat.Dim1400x1050, "", 1400, 1050, AspectMode.None)]
    [BitRate<RegionOffset>((RegionOffset)((1400u << 16) | 1050u))]
    Dim1400x1050,

    [PaperSize(DisplayFormat.Dim1680x1050, "", 1680, 1050, AspectMode.None)]
    [BitRate<RegionOffset>((RegionOffset)((1680u << 16) | 1050u))]
    Dim1680x1050,

    [PaperSize(DisplayFormat.Dim1600x1200, "", 1600, 1200, AspectMode.None)]
    [BitRate<RegionOffset>((RegionOffset)((1600u << 16) | 1200u))]
    Dim1600x1200,

    [PaperSize(DisplayFormat.Dim1920x1200, "", 1920, 1200, AspectMode.None)]
    [BitRate<RegionOffset>((RegionOffset)((1920u << 16) | 1200u))]
    Dim1920x1200,

    [PaperSize(DisplayFormat.Dim2560x1080, "", 2560, 1080, AspectMode.None)]
    [BitRate<RegionOffset>((RegionOffset)((2560u << 16) | 1080u))]
    Dim2560x1080,

    [PaperSize(DisplayFormat.Dim2048x1152, "", 2048, 1152, AspectMode.None)]
    [BitRate<RegionOffset>((RegionOffset)((2048u << 16) | 1152u))]
    Dim2048x1152,

    [PaperSize(DisplayFormat.Dim2048x1536, "", 2048, 1536, AspectMode.None)]
    [BitRate<RegionOffset>((RegionOffset)((2048u << 16) | 1536u))]
    Dim2048x1536,

    [PaperSize(DisplayFormat.Dim2560x1600, "", 2560, 1600, AspectMode.None)]
    [BitRate<RegionOffset>((RegionOffset)((2560u << 16) | 1600u))]
    Dim2560x1600,

    [PaperSize(DisplayFormat.Dim2560x2048, "", 2560, 2048, AspectMode.None)]
    [BitRate<RegionOffset>((RegionOffset)((2560u << 16) | 2048u))]
    Dim2560x2048,

    [PaperSize(DisplayFormat.Dim3200x2048, "", 3200, 2048, AspectMode.None)]
    [BitRate<RegionOffset>((RegionOffset)((3200u << 16) | 2048u))]
    Dim3200x2048,

    [PaperSize(DisplayFormat.Dim3200x2400, "", 3200, 2400, AspectMode.None)]
    [BitRate<RegionOffset>((RegionOffset)((3200u << 16) | 2400u))]
    Dim3200x2400,

    /// <summary>
    /// The packed value equals 3840 &lt;&lt; 16 | 2400, that is 0x0F000960, because 3840 is 0xF00
    /// and 2400 is 0x960.
    /// </summary>
    [PaperSize(DisplayFormat.Dim3840x2400, "", 3840, 2400, AspectMode.None)]
    [BitRate<RegionOffset>((RegionOffset)((3840u << 16) | 2400u))]
    Dim3840x2400,

    [PaperSize(DisplayFormat.Dim4096x3072, "", 4096, 3072, AspectMode.None)]
    [BitRate<RegionOffset>((RegionOffset)((4096u << 16) | 3072u))]
    Dim4096x3072,

    [PaperSize(DisplayFormat.Dim5120x3200, "", 5120, 3200, AspectMode.None)]
    [BitRate<RegionOffset>((RegionOffset)((5120u << 16) | 3200u))]
    Dim5120x3200,

    [PaperSize(DisplayFormat.Dim5120x4096, "", 5120, 4096, AspectMode.None)]
    [BitRate<RegionOffset>((RegionOffset)((5120u << 16) | 4096u))]
    Dim5120x4096,

    [PaperSize(DisplayFormat.Dim6400x4096, "", 6400, 4096, AspectMode.None)]
    [BitRate<RegionOffset>((RegionOffset)((6400u << 16) | 4096u))]
    Dim6400x4096,

    [PaperSize(DisplayFormat.Dim6400x4800, "", 6400, 4800, AspectMode.None)]
    [BitRate<RegionOffset>((RegionOffset)((6400u << 16) | 4800u))]
    Dim6400x4800,

    [PaperSize(DisplayFormat.Dim7680x4800, "", 7680, 4800, AspectMode.None)]
    [BitRate<RegionOffset>((RegionOffset)((7680u << 16) | 4800u))]
    Dim7680x4800,

    /// <summary>
    /// Numeric order in this group does not follow pixel count or shape. This member is 36 and
    /// comes right after Dim7680x4800 at 35, and it starts a run of wider-screen sizes.
    /// </summary>
    [PaperSize(DisplayFormat.Dim640x360, "", 640, 360, AspectMode.None)]
    [BitRate<RegionOffset>((RegionOffset)((640u << 16) | 360u))]
    Dim640x360,

    [PaperSize(DisplayFormat.Dim960x540, "", 960, 540, AspectMode.None)]
    [BitRate<RegionOffset>((RegionOffset)((960u << 16) | 540u))]
    Dim960x540,

    [PaperSize(DisplayFormat.Dim1280x720, "", 1280, 720, AspectMode.None)]
    [BitRate<RegionOffset>((RegionOffset)((1280u << 16) | 720u))]
    Dim1280x720,

    [PaperSize(DisplayFormat.Dim1600x900, "", 1600, 900, AspectMode.None)]
    [BitRate<RegionOffset>((RegionOffset)((1600u << 16) | 900u))]
    Dim1600x900,

    /// <summary>
    /// The packed value for 1920x1080 is 1920 * 65536 = 125829120 plus 1080, giving 125830200
    /// (0x07800438).
    /// </summary>
    [PaperSize(DisplayFormat.Dim1920x1080, "", 1920, 1080, AspectMode.None)]
    [BitRate<RegionOffset>((RegionOffset)((1920u << 16) | 1080u))]
    Dim1920x1080,

    [PaperSize(DisplayFormat.Dim2048x1080, "", 2048, 1080, AspectMode.None)]
    [BitRate<RegionOffset>((RegionOffset)((2048u << 16) | 1080u))]
    Dim2048x1080,

    [PaperSize(DisplayFormat.Dim2560x1440, "", 2560, 1440, AspectMode.None)]
    [BitRate<RegionOffset>((RegionOffset)((2560u << 16) | 1440u))]
    Dim2560x1440,

    [PaperSize(DisplayFormat.Dim3200x1800, "", 3200, 1800, AspectMode.None)]
    [BitRate<RegionOffset>((RegionOffset)((3200u << 16) | 1800u))]
    Dim3200x1800,

    [PaperSize(DisplayFormat.Dim3840x2160, "", 3840, 2160, AspectMode.None)]
    [BitRate<RegionOffset>((RegionOffset)((3840u << 16) | 2160u))]
    Dim3840x2160,

    [PaperSize(DisplayFormat.Dim4096x2160, "", 4096, 2160, AspectMode.None)]
    [BitRate<RegionOffset>((RegionOffset)((4096u << 16) | 2160u))]
    Dim4096x2160,

    [PaperSize(DisplayFormat.Dim5120x2880, "", 5120, 2880, AspectMode.None)]
    [BitRate<RegionOffset>((RegionOffset)((5120u << 16) | 2880u))]
    Dim5120x2880,

    [PaperSize(DisplayFormat.Dim7680x4320, "", 7680, 4320, AspectMode.None)]
    [BitRate<RegionOffset>((RegionOffset)((7680u << 16) | 4320u))]
    Dim7680x4320,

    /// <summary>
    /// This is the widest entry in the group, and it still packs within a uint: 15360 &lt;&lt; 16 =
    /// 1006632960, well below 4294967295. Any width up to 65535 fits.
    /// </summary>
    [PaperSize(DisplayFormat.Dim15360x8640, "", 15360, 8640, AspectMode.None)]
    [BitRate<RegionOffset>((RegionOffset)((15360u << 16) | 8640u))]
    Dim15360x8640,

    [PaperSize(DisplayFormat.Dim3440x1440, "", 3440, 1440, AspectMode.None)]
    [BitRate<RegionOffset>((RegionOffset)((3440u << 16) | 1440u))]
    Dim3440x1440,

    [PaperSize(DisplayFormat.Dim3840x1600, "", 3840, 1600, AspectMode.None)]
    [BitRate<RegionOffset>((RegionOffset)((3840u << 16) | 1600u))]
    Dim3840x1600,

    [PaperSize(DisplayFormat.Dim5120x2160, "", 5120, 2160, AspectMode.None)]
    [BitRate<RegionOffset>((RegionOffset)((5120u << 16) | 2160u))]
    Dim5120x2160,

    [PaperSize(DisplayFormat.Dim10240x4320, "", 10240, 4320, AspectMode.None)]
    [BitRate<RegionOffset>((RegionOffset)((10240u << 16) | 4320u))]
    Dim10240x4320,

    [PaperSize(DisplayFormat.Dim352x240, "", 352, 240, AspectMode.None)]
    [BitRate<RegionOffset>((RegionOffset)((352u << 16) | 240u))]
    Dim352x240,

    /// <summary>
    /// Here and in the 350x480 and 460x480 entries the first number is smaller than the second. The
    /// group does not always put the larger side first.
    /// </summary>
    [PaperSize(DisplayFormat.Dim333x480, "", 333, 480, AspectMode.None)]
    [BitRate<RegionOffset>((RegionOffset)((333u << 16) | 480u))]
    Dim333x480,

    [PaperSize(DisplayFormat.Dim350x480, "", 350, 480, AspectMode.None)]
    [BitRate<RegionOffset>((RegionOffset)((350u << 16) | 480u))]
    Dim350x480,

    [PaperSize(DisplayFormat.Dim420x280, "", 420, 280, AspectMode.None)]
    [BitRate<RegionOffset>((RegionOffset)((420u << 16) | 280u))]
    Dim420x280,

    [PaperSize(DisplayFormat.Dim460x480, "", 460, 480, AspectMode.None)]
    [BitRate<RegionOffset>((RegionOffset)((460u << 16) | 480u))]
    Dim460x480,

    [PaperSize(DisplayFormat.Dim580x480, "", 580, 480, AspectMode.None)]
    [BitRate<RegionOffset>((RegionOffset)((580u << 16) | 480u))]
    Dim580x480,

    [PaperSize(DisplayFormat.Dim700x480, "", 700, 480, AspectMode.None)]
    [BitRate<RegionOffset>((RegionOffset)((700u << 16) | 480u))]
    Dim700x480,

    [PaperSize(DisplayFormat.Dim768x576, "", 768, 576, AspectMode.None)]
    [BitRate<RegionOffset>((RegionOffset)((768u << 16) | 576u))]
    Dim768x576,

    [PaperSize(DisplayFormat.Dim720x480, "", 720, 480, AspectMode.None)]
    [BitRate<RegionOffset>((RegionOffset)((720u << 16) | 480u))]
    Dim720x480,

    /// <summary>
    /// This is the last implicitly numbered member, with value 62. The group can grow by 38 more
    /// lines before an implicit value reaches 101. At that point it would silently share Ratio3x2's
    /// value, which C# allows for enum members.
    /// </summary>
    [PaperSize(DisplayFormat.Dim720x576, "", 720, 576, AspectMode.None)]
    [BitRate<RegionOffset>((RegionOffset)((720u << 16) | 576u))]
    Dim720x576,

    /// <summary>
    /// From here every member has an explicit value and no BitRate attribute. Most take
    /// AspectMode.Ratio, and the numbers are not reduced to lowest terms: 3x2, 6x4, 12x8, 15x10 and
    /// 18x12 all describe the same proportion but remain distinct members.
    /// </summary>
    [PaperSize(DisplayFormat.Ratio3x2, "", 3, 2, AspectMode.Ratio)]
    Ratio3x2 = 101,
    /// <summary>
    /// Unlike its neighbours, this entry and Ratio152x114 pass AspectMode.Paper even though they
    /// sit in the ratio range.
    /// </summary>
    [PaperSize(DisplayFormat.Ratio127x89, "", 127, 89, AspectMode.Paper)]
    Ratio127x89 = 102,
    [PaperSize(DisplayFormat.Ratio6x4, "", 6, 4, AspectMode.Ratio)]
    Ratio6x4 = 103,
    [PaperSize(DisplayFormat.Ratio152x114, "", 152, 114, AspectMode.Paper)]
    Ratio152x114 = 104,
    [PaperSize(DisplayFormat.Ratio7x5, "", 7, 5, AspectMode.Ratio)]
    Ratio7x5 = 105,
    /// <summary>
    /// Ratio8x6 reduces to 4:3. Ratio10x8 and Ratio15x12 both reduce to 5:4.
    /// </summary>
    [PaperSize(DisplayFormat.Ratio8x6, "", 8, 6, AspectMode.Ratio)]
    Ratio8x6 = 106,
    [PaperSize(DisplayFormat.Ratio10x8, "", 10, 8, AspectMode.Ratio)]
    Ratio10x8 = 107,
    [PaperSize(DisplayFormat.Ratio12x8, "", 12, 8, AspectMode.Ratio)]
    Ratio12x8 = 108,
    [PaperSize(DisplayFormat.Ratio12x10, "", 12, 10, AspectMode.Ratio)]
    Ratio12x10 = 109,
    [PaperSize(DisplayFormat.Ratio15x10, "", 15, 10, AspectMode.Ratio)]
    Ratio15x10 = 110,
    [PaperSize(DisplayFormat.Ratio14x11, "", 14, 11, AspectMode.Ratio)]
    Ratio14x11 = 111,
    /// <summary>
    /// Ratio17x11 carries exactly the same width, height and mode as Tabloid (232), so the
    /// attribute's numbers alone do not tell these two members apart.
    /// </summary>
    [PaperSize(DisplayFormat.Ratio17x11, "", 17, 11, AspectMode.Ratio)]
    Ratio17x11 = 112,
    [PaperSize(DisplayFormat.Ratio15x12, "", 15, 12, AspectMode.Ratio)]
    Ratio15x12 = 113,
    [PaperSize(DisplayFormat.Ratio18x12, "", 18, 12, AspectMode.Ratio)]
    Ratio18x12 = 114,

    /// <summary>
    /// The paper range starts at 201 and puts the shorter side first. Within the A series each
    /// size's longer side is the next larger size's shorter side: A3 is 297x420 and A4 is 210x297,
    /// down to A10 at 26x37.
    /// </summary>
    [PaperSize(DisplayFormat.PaperA2, "", 420, 594, AspectMode.Paper)]
    PaperA2 = 201,

    [PaperSize(DisplayFormat.PaperA3, "", 297, 420, AspectMode.Paper)]
    PaperA3 = 202,

    [PaperSize(DisplayFormat.PaperA4, "", 210, 297, AspectMode.Paper)]
    PaperA4 = 203,

    [PaperSize(DisplayFormat.PaperA5, "", 148, 210, AspectMode.Paper)]
    PaperA5 = 204,

    [PaperSize(DisplayFormat.PaperA6, "", 105, 148, AspectMode.Paper)]
    PaperA6 = 205,

    [PaperSize(DisplayFormat.PaperA7, "", 74, 105, AspectMode.Paper)]
    PaperA7 = 206,

    [PaperSize(DisplayFormat.PaperA8, "", 52, 74, AspectMode.Paper)]
    PaperA8 = 207,

    [PaperSize(DisplayFormat.PaperA9, "", 37, 52, AspectMode.Paper)]
    PaperA9 = 208,

    [PaperSize(DisplayFormat.PaperA10, "", 26, 37, AspectMode.Paper)]
    PaperA10 = 209,

    /// <summary>
    /// The B series follows the same chain as the A series, from B2 500x707 to B3 353x500 and on
    /// down to B10 31x44.
    /// </summary>
    [PaperSize(DisplayFormat.PaperB2, "", 500, 707, AspectMode.Paper)]
    PaperB2 = 210,

    [PaperSize(DisplayFormat.PaperB3, "", 353, 500, AspectMode.Paper)]
    PaperB3 = 211,

    [PaperSize(DisplayFormat.PaperB4, "", 250, 353, AspectMode.Paper)]
    PaperB4 = 212,

    [PaperSize(DisplayFormat.PaperB5, "", 176, 250, AspectMode.Paper)]
    PaperB5 = 213,

    [PaperSize(DisplayFormat.PaperB6, "", 125, 176, AspectMode.Paper)]
    PaperB6 = 214,

    [PaperSize(DisplayFormat.PaperB7, "", 88, 125, AspectMode.Paper)]
    PaperB7 = 215,

    [PaperSize(DisplayFormat.PaperB8, "", 62, 88, AspectMode.Paper)]
    PaperB8 = 216,

    [PaperSize(DisplayFormat.PaperB9, "", 44, 62, AspectMode.Paper)]
    PaperB9 = 217,

    [PaperSize(DisplayFormat.PaperB10, "", 31, 44, AspectMode.Paper)]
    PaperB10 = 218,

    /// <summary>
    /// The C series chains the same way, from C2 458x648 and C3 324x458 down to C10 28x40.
    /// </summary>
    [PaperSize(DisplayFormat.PaperC2, "", 458, 648, AspectMode.Paper)]
    PaperC2 = 219,

    [PaperSize(DisplayFormat.PaperC3, "", 324, 458, AspectMode.Paper)]
    PaperC3 = 220,

    [PaperSize(DisplayFormat.PaperC4, "", 229, 324, AspectMode.Paper)]
    PaperC4 = 221,

    [PaperSize(DisplayFormat.PaperC5, "", 162, 229, AspectMode.Paper)]
    PaperC5 = 222,

    [PaperSize(DisplayFormat.PaperC6, "", 114, 162, AspectMode.Paper)]
    PaperC6 = 223,

    [PaperSize(DisplayFormat.PaperC7, "", 81, 114, AspectMode.Paper)]
    PaperC7 = 224,

    [PaperSize(DisplayFormat.PaperC8, "", 57, 81, AspectMode.Paper)]
    PaperC8 = 225,

    [PaperSize(DisplayFormat.PaperC9, "", 40, 57, AspectMode.Paper)]
    PaperC9 = 226,

    [PaperSize(DisplayFormat.PaperC10, "", 28, 40, AspectMode.Paper)]
    PaperC10 = 227,

    /// <summary>
    /// This entry and Paper203x267, LegalPaper and LedgerPaper pass two AspectMode values, Paper
    /// and Ratio, so the attribute takes more than one mode. Code that reads a single mode would
    /// see only part of these entries.
    /// </summary>
    [PaperSize(DisplayFormat.LetterPaper, "", 216, 279, AspectMode.Paper, AspectMode.Ratio)]
    LetterPaper = 228,

    [PaperSize(DisplayFormat.Paper203x267, "", 203, 267, AspectMode.Paper, AspectMode.Ratio)]
    Paper203x267 = 229,

    /// <summary>
    /// LegalPaper shares its 216 width with LetterPaper and differs only in height, 356 against
    /// 279.
    /// </summary>
    [PaperSize(DisplayFormat.LegalPaper, "", 216, 356, AspectMode.Paper, AspectMode.Ratio)]
    LegalPaper = 230,

    /// <summary>
    /// Photo8x5 returns to small ratio-style numbers with AspectMode.Ratio only, even though it
    /// sits in the paper range.
    /// </summary>
    [PaperSize(DisplayFormat.Photo8x5, "", 8, 5, AspectMode.Ratio)]
    Photo8x5 = 231,
    [PaperSize(DisplayFormat.Tabloid, "", 17, 11, AspectMode.Ratio)]
    Tabloid = 232,
    /// <summary>
    /// TabloidPortrait swaps Tabloid's two numbers, 11x17 against 17x11. Orientation is expressed
    /// only by argument order, not by a separate flag.
    /// </summary>
    [PaperSize(DisplayFormat.TabloidPortrait, "", 11, 17, AspectMode.Ratio)]
    TabloidPortrait = 233,

    [PaperSize(DisplayFormat.LedgerPaper, "", 432, 559, AspectMode.Paper, AspectMode.Ratio)]
    LedgerPaper = 234,

    [PaperSize(DisplayFormat.Photo9x12, "", 9, 12, AspectMode.Ratio)]
    Photo9x12 = 235,
    [PaperSize(DisplayFormat.Photo12x18, "", 12, 18, AspectMode.Ratio)]
    Photo12x18 = 236,
    [PaperSize(DisplayFormat.Photo18x24, "", 18, 24, AspectMode.Ratio)]
    Photo18x24 = 237,
    /// <summary>
    /// Photo24x36 reduces to 2:3, which is Ratio3x2 with the sides swapped. The two members differ
    /// only in argument order.
    /// </summary>
    [PaperSize(DisplayFormat.Photo24x36, "", 24, 36, AspectMode.Ratio)]
    Photo24x36 = 238,
    [PaperSize(DisplayFormat.Photo9x11, "", 9, 11, AspectMode.Ratio)]
    Photo9x11 = 239,

    /// <summary>
    /// CreditCard and BusinessCard list the longer side first (86x54, 89x51), the reverse of the A,
    /// B and C series above.
    /// </summary>
    [PaperSize(DisplayFormat.CreditCard, "", 86, 54, AspectMode.Paper)]
    CreditCard = 240,

    [PaperSize(DisplayFormat.BusinessCard, "", 89, 51, AspectMode.Paper)]
    BusinessCard = 241,

    /// <summary>
    /// The banner range starts at 301. These entries use AspectMode.None like the pixel group, but
    /// they have no BitRate attribute, so they have no packed value.
    /// </summary>
    [PaperSize(DisplayFormat.Banner300x250, "", 300, 250, AspectMode.None)]
    Banner300x250 = 301,

    [PaperSize(DisplayFormat.Banner250x250, "", 250, 250, AspectMode.None)]
    Banner250x250 = 302,

    /// <summary>
    /// Banner240x400, Banner120x240, Banner160x600, Banner120x600 and Banner300x600 give a second
    /// number larger than the first. Banner250x250 and Banner125x125 are square.
    /// </summary>
    [PaperSize(DisplayFormat.Banner240x400, "", 240, 400, AspectMode.None)]
    Banner240x400 = 303,

    [PaperSize(DisplayFormat.Banner336x280, "", 336, 280, AspectMode.None)]
    Banner336x280 = 304,

    [PaperSize(DisplayFormat.Banner180x150, "", 180, 150, AspectMode.None)]
    Banner180x150 = 305,

    [PaperSize(DisplayFormat.Banner300x100, "", 300, 100, AspectMode.None)]
    Banner300x100 = 306,

    [PaperSize(DisplayFormat.Banner720x300, "", 720, 300, AspectMode.None)]
    Banner720x300 = 307,

    [PaperSize(DisplayFormat.Banner468x60, "", 468, 60, AspectMode.None)]
    Banner468x60 = 308,

    [PaperSize(DisplayFormat.Banner234x60, "", 234, 60, AspectMode.None)]
    Banner234x60 = 309,

    [PaperSize(DisplayFormat.Banner88x31, "", 88, 31, AspectMode.None)]
    Banner88x31 = 310,

    [PaperSize(DisplayFormat.Banner120x90, "", 120, 90, AspectMode.None)]
    Banner120x90 = 311,

    [PaperSize(DisplayFormat.Banner120x60, "", 120, 60, AspectMode.None)]
    Banner120x60 = 312,

    [PaperSize(DisplayFormat.Banner120x240, "", 120, 240, AspectMode.None)]
    Banner120x240 = 313,

    [PaperSize(DisplayFormat.Banner125x125, "", 125, 125, AspectMode.None)]
    Banner125x125 = 314,

    [PaperSize(DisplayFormat.Banner728x90, "", 728, 90, AspectMode.None)]
    Banner728x90 = 315,

    [PaperSize(DisplayFormat.Banner160x600, "", 160, 600, AspectMode.None)]
    Banner160x600 = 316,

    [PaperSize(DisplayFormat.Banner120x600, "", 120, 600, AspectMode.None)]
    Banner120x600 = 317,

    [PaperSize(DisplayFormat.Banner300x600, "", 300, 600, AspectMode.None)]
    Banner300x600 = 318,

    /// <summary>
    /// The icon range starts at 1001, and every entry in it gives equal width and height with
    /// AspectMode.None and no BitRate.
    /// </summary>
    [PaperSize(DisplayFormat.Icon10x10, "", 10, 10, AspectMode.None)]
    Icon10x10 = 1001,

    [PaperSize(DisplayFormat.Icon16x16, "", 16, 16, AspectMode.None)]
    Icon16x16 = 1002,

    [PaperSize(DisplayFormat.Icon20x20, "", 20, 20, AspectMode.None)]
    Icon20x20 = 1003,

    [PaperSize(DisplayFormat.Icon24x24, "", 24, 24, AspectMode.None)]
    Icon24x24 = 1004,

    [PaperSize(DisplayFormat.Icon30x30, "", 30, 30, AspectMode.None)]
    Icon30x30 = 1005,

    [PaperSize(DisplayFormat.Icon32x32, "", 32, 32, AspectMode.None)]
    Icon32x32 = 1006,

    [PaperSize(DisplayFormat.Icon40x40, "", 40, 40, AspectMode.None)]
    Icon40x40 = 1007,

    [PaperSize(DisplayFormat.Icon48x48, "", 48, 48, AspectMode.None)]
    Icon48x48 = 1008,

    [PaperSize(DisplayFormat.Icon50x50, "", 50, 50, AspectMode.None)]
    Icon50x50 = 1009,

    [PaperSize(DisplayFormat.Icon60x60, "", 60, 60, AspectMode.None)]
    Icon60x60 = 1010,

    [PaperSize(DisplayFormat.Icon64x64, "", 64, 64, AspectMode.None)]
    Icon64x64 = 1011,

    [PaperSize(DisplayFormat.Icon70x70, "", 70, 70, AspectMode.None)]
    Icon70x70 = 1012,

    [PaperSize(DisplayFormat.Icon80x80, "", 80, 80, AspectMode.None)]
    Icon80x80 = 1013,

    [PaperSize(DisplayFormat.Icon90x90, "", 90, 90, AspectMode.None)]
    Icon90x90 = 1014,

    [PaperSize(DisplayFormat.Icon96x96, "", 96, 96, AspectMode.None)]
    Icon96x96 = 1015,

    [PaperSize(DisplayFormat.Icon100x100, "", 100, 100, AspectMode.None)]
    Icon100x100 = 1016,

    [PaperSize(DisplayFormat.Icon128x128, "", 128, 128, AspectMode.None)]
    Icon128x128 = 1017,

    [PaperSize(DisplayFormat.Icon192x192, "", 192, 192, AspectMode.None)]
    Icon192x192 = 1018,

    [PaperSize(DisplayFormat.Icon200x200, "", 200, 200, AspectMode.None)]
    Icon200x200 = 1019,

    [PaperSize(DisplayFormat.Icon256x256, "", 256, 256, AspectMode.None)]
    Icon256x256 = 1020,

    [PaperSize(DisplayFormat.Icon300x300, "", 300, 300, AspectMode.None)]
    Icon300x300 = 1021,

    [PaperSize(DisplayFormat.Icon400x400, "", 400, 400, AspectMode.None)]
    Icon400x400 = 1022,

    [PaperSize(DisplayFormat.Icon500x500, "", 500, 500, AspectMode.None)]
    Icon500x500 = 1023,

    /// <summary>
    /// Values in this range run one by one in line order and are not derived from the size.
    /// Icon512x512 is 1024, while Icon1024x1024 is 1031, so a value must not be read as a pixel
    /// count.
    /// </summary>
    [PaperSize(DisplayFormat.Icon512x512, "", 512, 512, AspectMode.None)]
    Icon512x512 = 1024,

    [PaperSize(DisplayFormat.Icon600x600, "", 600, 600, AspectMode.None)]
    Icon600x600 = 1025,

    [PaperSize(DisplayFormat.Icon700x700, "", 700, 700, AspectMode.None)]
    Icon700x700 = 1026,

    [PaperSize(DisplayFormat.Icon768x768, "", 768, 768, AspectMode.None)]
    Icon768x768 = 1027,

    [PaperSize(DisplayFormat.Icon800x800, "", 800, 800, AspectMode.None)]
    Icon800x800 = 1028,

    [PaperSize(DisplayFormat.Icon900x900, "", 900, 900, AspectMode.None)]
    Icon900x900 = 1029,

    [PaperSize(DisplayFormat.Icon1000x1000, "", 1000, 1000, AspectMode.None)]
    Icon1000x1000 = 1030,

    [PaperSize(DisplayFormat.Icon1024x1024, "", 1024, 1024, AspectMode.None)]
    Icon1024x1024 = 1031,

    [PaperSize(DisplayFormat.Icon1200x1200, "", 1200, 1200, AspectMode.None)]
    Icon1200x1200 = 1032,

    [PaperSize(DisplayFormat.Icon1400x1400, "", 1400, 1400, AspectMode.None)]
    Icon1400x1400 = 1033,

    [PaperSize(DisplayFormat.Icon1500x1500, "", 1500, 1500, AspectMode.None)]
    Icon1500x1500 = 1034,

    [PaperSize(DisplayFormat.Icon1536x1536, "", 1536, 1536, AspectMode.None)]
    Icon1536x1536 = 1035,

    [PaperSize(DisplayFormat.Icon1600x1600, "", 1600, 1600, AspectMode.None)]
    Icon1600x1600 = 1036,

    [PaperSize(DisplayFormat.Icon1800x1800, "", 1800, 1800, AspectMode.None)]
    Icon1800x1800 = 1037,

    [PaperSize(DisplayFormat.Icon2000x2000, "", 2000, 2000, AspectMode.None)]
    Icon2000x2000 = 1038,

    [PaperSize(DisplayFormat.Icon2048x2048, "", 2048, 2048, AspectMode.None)]
    Icon2048x2048 = 1039,

    [PaperSize(DisplayFormat.Icon3000x3000, "", 3000, 3000, AspectMode.None)]
    Icon3000x3000 = 1040,

    [PaperSize(DisplayFormat.Icon4000x4000, "", 4000, 4000, AspectMode.None)]
    Icon4000x4000 = 1041,

    [PaperSize(DisplayFormat.Icon4096x4096, "", 4096, 4096, AspectMode.None)]
    Icon4096x4096 = 1042,

    /// <summary>
    /// This is the highest value in the enum. A new member after it needs an unused explicit value
    /// such as 1044 and a PaperSize attribute whose first argument names that new member.
    /// </summary>
    [PaperSize(DisplayFormat.Icon5000x5000, "", 5000, 5000, AspectMode.None)]
    Icon5000x5000 = 1043
}
