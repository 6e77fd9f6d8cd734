/*
 * An attribute that describes a paper size as an integer width and height in one unit, with an
 * optional target unit used only for display and an optional orientation. Measurement values,
 * conversion through ConvertTo and a formatted label are derived from these. Equality and hashing
 * use width, height and unit but not name or orientation, and the parameterless instance serves as
 * Default for IsDefaultAttribute.
 */
using System;
using System.Text.Json.Serialization;
using QuaraRa.Shared;

public sealed class PaperSizeAttribute : Attribute, INamedKey, IDefaultable2, IRange2<int>, IEquatable<PaperSizeAttribute> {
    private readonly string displayName = "";
    private readonly DisplayFormat? orientation;

    public PaperSizeAttribute() {
    }
    public PaperSizeAttribute(string name, int width, int height, AspectMode unit = default, AspectMode targetUnit = AspectMode.Unspecified) {
        Name = name;
        Width = width;
        Height = height;
        Unit = unit;
        TargetUnit = targetUnit;
    }
    public PaperSizeAttribute(DisplayFormat orientation, string name, int width, int height, AspectMode unit, AspectMode targetUnit) : this(name, width, height, unit, targetUnit) {
        Orientation = orientation;
    }
    /// <summary>
    /// Unlike the other constructors, this one sets TargetUnit to Unit instead of leaving it
    /// Unspecified.
    /// </summary>
    public PaperSizeAttribute(DisplayFormat orientation, string name, int width, int height, AspectMode unit = default) : this(name, width, height, unit, unit) {
        Orientation = orientation;
    }

    [JsonPropertyName("")]
    public string Name {
        get => displayName;
        // Names pass through StringParser.Normalize on init; a size built without a name keeps the
        // empty string.
        init => displayName = StringParser.Normalize(value);
    }
    string INamedKey.Key3 => Name;
    [JsonPropertyName("")]
    public int Width { get; init; }
    public Measurement WidthValue
        => new(this.Width, this.Unit);
    [JsonPropertyName("")]
    public int Height { get; init; }
    public Measurement HeightValue
        => new(this.Height, this.Unit);
    [JsonPropertyName("")]
    public AspectMode Unit { get; init; }
    [JsonPropertyName("")]
    public AspectMode TargetUnit { get; init; } = AspectMode.Unspecified;
    public DisplayFormat? Orientation {
        init => orientation = value;
    }

    /// <summary>
    /// The same unit returns the stored integers unchanged; otherwise each side is converted
    /// through Measurement.ToFloatInUnit.
    /// </summary>
    public Dimensions<float> ConvertTo(AspectMode unit)
        => unit == this.Unit
        ? new(this.Width, this.Height)
        : new(
            this.WidthValue.ToFloatInUnit(unit),
           this.HeightValue.ToFloatInUnit(unit));
    private static readonly PaperSizeAttribute defaultSize = new();
    public static PaperSizeAttribute Default
        => defaultSize;

    /// <summary>
    /// Only a millimetre size with an inch target has its numbers converted, by dividing by 25.4,
    /// so 210 × 297 mm shows about 8.27 × 11.69 before formatting. Any other target changes only
    /// the unit label and format, not the numbers.
    /// </summary>
    public override string ToString() {
        double width = Width;
        double height = Height;
        AspectMode unit = TargetUnit != AspectMode.Unspecified ? TargetUnit : Unit;
        if (TargetUnit != AspectMode.Unspecified && Unit == AspectMode.Millimeter && TargetUnit == AspectMode.Inch) {
            width /= 25.4;
            height /= 25.4;
        }
        // The label returned for the unit serves as the numeric format string for both sides.
        string format = UnitUtilities.GetUnitLabel(unit, true);
        return $"{Name} [{width.ToString(format)} × {height.ToString(format)} {EnumAttributes.GetShortName(unit, null)}]";
    }

    public bool Equals(PaperSizeAttribute? that)
       => that is not null && that.Width == this.Width && that.Height == this.Height && that.Unit == this.Unit;

    public sealed override bool Equals(object? c)
       => c == this || this.Equals(c as PaperSizeAttribute);

    /// <summary>
    /// Width fills the high 16 bits and the low 16 bits of Height fill the low half, and the result
    /// is XORed with the unit; 210 × 297 gives (210 &lt;&lt; 16) | 297 = 13762857 before the XOR.
    /// </summary>
    public sealed override int GetHashCode()
        => (Width << 16 | Height & 0xFFFF) ^ (int)Unit;

    /// <summary>
    /// True when width, height and unit equal those of the parameterless instance, so a named
    /// attribute with zero sizes also counts as default.
    /// </summary>
    public sealed override bool IsDefaultAttribute()
        => Equals(Default);
}
