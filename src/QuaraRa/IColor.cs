/*
 * Declares color-space marker interfaces whose static members hold shared unit and range metadata,
 * plus the math for hue and polar components. Each interface fills its static readonly fields in
 * its own static constructor, which runs before the first use of a static member. HueUnit reads
 * IHueDegrees.HueRange, so IHueDegrees is initialized first. GetHue and ToRgbFromHue convert
 * between RGB and a hue, while ToPolar and ConvertFromPolar convert between Cartesian pairs and
 * magnitude-angle pairs.
 */
namespace QuaraRa;

using System;
using System.Numerics;
using System.Runtime.CompilerServices;

public interface IHueDegrees
  : IColorSpace
  ,IColorTransform
{
  public new readonly static Interval<float> HueRange;
  static IHueDegrees()
  {
    HueRange = new Interval<float>(0.0f,360.0f);
  }
}

public interface IHueComponent
  : IColorSpace
  ,IColorTransform
{
  public new readonly static Measure2 HueUnit;
  /// <summary>
  /// Gets a hue from RGB values, the largest component and the chroma.
  /// </summary>
  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  public static float GetHue(System.Numerics.Vector3 rgb, float max, float delta)
  {
    float hue = 0.0f;
    if (max==rgb.X)
    {
      // When red is largest, the hue falls in the first sextant, and it wraps by adding 6 when
      // green is below blue. For (1, 0.5, 0) with max 1 and delta 1, the hue is 0.5, and after the
      // division below it is 0.5 / 6 ≈ 0.083.
      hue = (rgb.Y - rgb.Z) / delta + (rgb.Y<rgb.Z? 6 : 0);
    }
    else if (max==rgb.Y)
    {
      hue = (rgb.Z - rgb.X) / delta + 2.0f;
    }
    else
    {
      hue = (rgb.X - rgb.Y) / delta + 4.0f;
    }
    // Dividing by 6 turns sextants into a fraction of a turn, and the clamps then hold the result
    // to 0..1.
    hue /= 6.0f;
    if (hue<0.0f)
    {
      hue = 0.0f;
    }
    if (hue>1.0f)
    {
      hue = 1.0f;
    }
    return hue;
  }
  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  public static void ToRgbFromHue(float hue, float chroma,
    float offset, out System.Numerics.Vector3 
    rgb)
  {
    // Unlike GetHue's result, hue here is in sextants, 0 to 6. offset is added to all three
    // channels after the sextant pattern is chosen. For hue 1.5 and chroma 1, the second branch
    // gives (0.5, 1, 0), plus offset.
    rgb = new Vector3(offset,offset,offset);
    System.Numerics.Vector3 tempRgbData = System.Numerics.Vector3.Zero;
    if(hue<2.0f)
    {
      tempRgbData =  (hue<=1.0f) 
        ? new Vector3(chroma,chroma * hue,0) 
        : new Vector3(chroma * (2.0f -hue),chroma,0);
    }
    else if(hue<4.0f)
    {
      tempRgbData =  (hue<=3.0f) 
        ? new Vector3(0,chroma,chroma * (hue - 2.0f))
        : new Vector3(0,chroma * (4.0f - hue),chroma);
    }
    else
    {
      tempRgbData =  (hue<=5.0f) 
        ? new Vector3(chroma * (hue - 4.0f),0,chroma)
        : new Vector3(chroma,0,chroma * (6.0f - hue));
    }
    rgb +=tempRgbData;
  }
  static IHueComponent()
  {
    // The unit takes its range from IHueDegrees.HueRange and uses a degree sign as its symbol.
    HueUnit = new Measure2((OptionFlags)257698104081ul,new global::System.Nullable<Interval<float>>(IHueDegrees.HueRange),"°",1.0f);
  }
}

public interface IPercentComponent
  : IColorSpace
  , IColorTransform
{
  public new readonly static Measure2 PercentUnit;
  static IPercentComponent()
  {
    PercentUnit = new Measure2((OptionFlags)131941395398977ul,new global::System.Nullable<Interval<float>>(UnitRanges.Percent),"%",1.0f);
  }
}
public interface IBoundedComponent
  : IColorSpace
  ,IColorTransform
{
  public new readonly static Measure2 PercentRangeInfo;
  static IBoundedComponent()
  {
    // Uses a 0 to 100 range with no unit symbol, which is passed as null.
    PercentRangeInfo = new Measure2(
      (OptionFlags)4123168669985ul
        ,new global::System.Nullable<Interval<float>>(new Interval<float>(0.0f,100.0f))
        ,null
      ,1.0f);
  }
}
public interface IPolarColor
  : IColorSpace
  ,IColorTransform
  ,IHueDegrees
  ,IBoundedComponent
{
  public new readonly static Interval<float> AngleRange;
  /// <summary>
  ///   r = magnitude
  ///   phi = theta (radians)
  /// </summary>
   [MethodImpl(MethodImplOptions.AggressiveInlining)]
  public static void ToPolar(float x, float y, out float magnitude, out float angle)
  {
    magnitude = float.Sqrt(x * x + y * y);
    angle = float.Atan2(y,x);
    // Atan2 returns values from -π to π. Adding a full turn to negative angles maps them into 0 to
    // 2π, which matches AngleRange: (0, -1) gives 3π/2.
    if (angle<0.0)
    {
      angle += float.Pi * 2.0f;
    }
  }

  /// <summary>
  ///   r = magnitude
  ///   phi = theta (radians)
  /// </summary>
  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  public static void ConvertFromPolar(Vector3 polar, Vector3 scale, out Vector3 result)
  {
    // scale multiplies all three components before the trig, so Z must be in radians after
    // scaling. X passes through unchanged, Y acts as the magnitude and Z as the angle.
    polar *=scale;
    result = new Vector3(polar.X,polar.Y * float.Cos(polar.Z),polar.Y * float.Sin(polar.Z));
  }
  static IPolarColor() {
    AngleRange = new Interval<float>(0.0f,float.Pi * 2);
  } 
}
