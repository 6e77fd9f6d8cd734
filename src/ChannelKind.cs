/// <summary>
/// Which value of a colour ColorConversion.GetChannelValue reads: a weighted sum, a luma standard, a single
/// channel, a statistic of the channels, or a component of another colour space.
/// </summary>
public enum ChannelKind
{
    Weighted = 0,
    Standard,
    Rec601,
    Rec709,
    Rec2020,
    Monitor,
    Luminance,
    Red,
    Green,
    Blue,
    Min,
    Max,
    Median,
    MidRange,
    CmyYellow,
    CmykKey,
    LuvLightness,
    XyzLuminance,
    YuvLuma,
    LabL,
    LabA,
    LabB,
    LabMin,
    LabMedian,
    LabMax,
    LabMean,
}

/// <summary>
/// The corner of a colour plane that its origin is drawn at.
/// </summary>
public enum BoxCorner
{
    BottomRight = 0,
    BottomLeft = 1,
    TopLeft = 2,
    TopRight = 3,
}
