/*
 * Animates an SKColor property by interpolating each channel linearly between the from and to
 * values as progress advances. A target equal to SKColor.Empty makes every step return Empty.
 */
using LiveChartsCore.Motion;
using SkiaSharp;

public sealed class SKColorTransition : MotionProperty<SKColor>
{
    /// <summary>
    /// Both ends start as Empty, so the movement stays Empty until a real target is set.
    /// </summary>
    public SKColorTransition(string propertyName) : base(propertyName)
    {
        fromValue = SKColor.Empty;
        toValue = SKColor.Empty;
    }

    public SKColorTransition(string propertyName, SKColor initColor) : base(propertyName)
    {
        fromValue = initColor;
        toValue = initColor;
    }

    protected override SKColor OnGetMovement(float progress)
    {
        if (toValue != SKColor.Empty)
        {
            // Each channel is from + progress × (to − from), truncated to a byte. For example, red
            // going from 0 to 255 at progress 0.5 gives 127.
            return new SKColor(
                (byte)(fromValue.Red + progress * (toValue.Red - fromValue.Red)),
                (byte)(fromValue.Green + progress * (toValue.Green - fromValue.Green)),
                (byte)(fromValue.Blue + progress * (toValue.Blue - fromValue.Blue)),
                (byte)(fromValue.Alpha + progress * (toValue.Alpha - fromValue.Alpha)));
        }
        return SKColor.Empty;
    }
}
