/// <summary>
/// Names seventeen color spaces as int values 0 through 16, assigned explicitly and without gaps,
/// and every member carries the same BorderAttribute arguments. Because the attribute does not
/// differ between members, code can tell them apart only by name or number.
/// </summary>
public enum ColorSpaceKind : int {
    /// <summary>
    /// Each attribute passes six empty strings, one character and default(ByteKind), identical to
    /// every other member's.
    /// </summary>
    [BorderAttribute("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Rgb = 0, // order of the switches in ColorConversion.cs (inferred)
    [BorderAttribute("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Hsv = 1,
    [BorderAttribute("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Hsl = 2,
    [BorderAttribute("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Cmyk = 3,
    [BorderAttribute("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Cmy = 4,
    [BorderAttribute("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Yiq = 5,
    [BorderAttribute("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Yuv = 6,
    [BorderAttribute("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Ycbcr = 7,
    [BorderAttribute("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Pca = 8,
    [BorderAttribute("", "", "", '\u200B', "", "", "", default(ByteKind))]
    PcaRev = 9,
    [BorderAttribute("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Xyz = 10,
    [BorderAttribute("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Xyl = 11,
    [BorderAttribute("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Lab = 12,
    [BorderAttribute("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Luv = 13,
    [BorderAttribute("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Lch = 14,
    /// <summary>
    /// Any int cast to this enum maps by these explicit numbers, so renumbering a member changes
    /// which space a stored value selects.
    /// </summary>
    [BorderAttribute("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Oklab = 15,
    [BorderAttribute("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Oklch = 16,
}
