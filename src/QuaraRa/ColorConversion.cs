/*
 * Dispatches color operations to the color struct that matches a ColorSpaceKind or ColorAdjustment
 * value, and holds the per-color adjustments, channel extraction and hex formatting. ConvertColor
 * and ConvertColorTo map each space kind to a generic ConvertColorVia or ConvertColorToVia call
 * closed over that struct. FromVector and GetComponents go the other way, between a raw Vector3 of
 * components and RGB. Most adjustments follow one pattern: convert the input to HSL, CMYK or YIQ
 * through FromColor, change one component, and convert back through the Rgb property. The methods
 * keep no state of their own, so their calls can come in any order.
 */
namespace QuaraRa;
using System;
using System.Numerics;
using System.Runtime.CompilerServices;
public static partial class ColorConversion
{
  /// <summary>
  /// Allows you to convert the view through each of these color spaces.
  /// </summary>
  public static BlockView<T0,T1> ConvertColor<T0,T1>(ColorSpaceKind
    space, BlockView<T0,T1> view, RetryState state,float x=0.5f,float y=0.5f,ResizeCursor cursor=default,BoxCorner corner=default)where T0:unmanaged,IPixelConverter<T0,T1>,IRefAccessor<T1>where T1:unmanaged,global::System.Numerics.INumber<T1>,global::System.Numerics.IMinMaxValue<T1>
  {
    // Each kind closes ConvertColorVia over the struct for that space and forwards every argument
    // unchanged. A value outside the listed kinds throws ArgumentOutOfRangeException with the
    // parameter name "m".
    return space switch
    {ColorSpaceKind.Rgb=>ConvertColorVia<RgbColor,T0,T1>(view,state,x,y,cursor,corner),ColorSpaceKind.Hsv=>ConvertColorVia<HsvColor,T0,T1>(view,state,x,y,cursor,corner),ColorSpaceKind.Hsl=>ConvertColorVia<HslColor,T0,T1>(view,state,x,y,cursor,corner),ColorSpaceKind.Cmyk=>ConvertColorVia<CmykColor,T0,T1>(view,state,x,y,cursor,corner),ColorSpaceKind.Cmy=>ConvertColorVia<CmyColor,T0,T1>(view,state,x,y,cursor,corner),ColorSpaceKind.Yiq=>ConvertColorVia<YiqColor,T0,T1>(view,state,x,y,cursor,corner),ColorSpaceKind.Yuv=>ConvertColorVia<YuvColor,T0,T1>(view,state,x,y,cursor,corner),ColorSpaceKind.Ycbcr=>ConvertColorVia<YCbCrColor,T0,T1>(view,state,x,y,cursor,corner),ColorSpaceKind.Pca=>ConvertColorVia<PcaColor,T0,T1>(view,state,x,y,cursor,corner),ColorSpaceKind.PcaRev=>ConvertColorVia<PcaReverseColor,T0,T1>(view,state,x,y,cursor,corner),ColorSpaceKind.Xyz=>ConvertColorVia<XyzColor,T0,T1>(view,state,x,y,cursor,corner),ColorSpaceKind.Xyl=>ConvertColorVia<XylColor,T0,T1>(view,state,x,y,cursor,corner),ColorSpaceKind.Lab=>ConvertColorVia<LabColor,T0,T1>(view,state,x,y,cursor,corner),ColorSpaceKind.Luv=>ConvertColorVia<LuvColor,T0,T1>(view,state,x,y,cursor,corner),ColorSpaceKind.Lch=>ConvertColorVia<LchColor,T0,T1>(view,state,x,y,cursor,corner),ColorSpaceKind.Oklab=>ConvertColorVia<OkLabColor,T0,T1>(view,state,x,y,cursor,corner),ColorSpaceKind.Oklch=>ConvertColorVia<OkLchColor,T0,T1>(view,state,x,y,cursor,corner),_=>throw new ArgumentOutOfRangeException("m")    
    };
  }
  public static BlockView<T0,T1>ConvertColorTo<T0,T1>(ColorSpaceKind
    space, BlockView<T0,T1> view, RetryState from, RetryState to,float amount=0.5f,BoxCorner corner=BoxCorner.BottomRight)where T0:unmanaged,IPixelConverter<T0,T1>,IRefAccessor<T1>where T1:unmanaged,global::System.Numerics.INumber<T1>,global::System.Numerics.IMinMaxValue<T1>
  {
    // Uses the same kind-to-struct mapping as ConvertColor, but forwards the from and to states,
    // amount and corner to ConvertColorToVia. Amount defaults to 0.5 and corner to BottomRight.
    return space switch
    {ColorSpaceKind.Rgb=>ConvertColorToVia<RgbColor,T0,T1>(view,from,to,amount,corner),ColorSpaceKind.Hsv=>ConvertColorToVia<HsvColor,T0,T1>(view,from,to,amount,corner),ColorSpaceKind.Hsl=>ConvertColorToVia<HslColor,T0,T1>(view,from,to,amount,corner),ColorSpaceKind.Cmyk=>ConvertColorToVia<CmykColor,T0,T1>(view,from,to,amount,corner),ColorSpaceKind.Cmy=>ConvertColorToVia<CmyColor,T0,T1>(view,from,to,amount,corner),ColorSpaceKind.Yiq=>ConvertColorToVia<YiqColor,T0,T1>(view,from,to,amount,corner),ColorSpaceKind.Yuv=>ConvertColorToVia<YuvColor,T0,T1>(view,from,to,amount,corner),ColorSpaceKind.Ycbcr=>ConvertColorToVia<YCbCrColor,T0,T1>(view,from,to,amount,corner),ColorSpaceKind.Pca=>ConvertColorToVia<PcaColor,T0,T1>(view,from,to,amount,corner),ColorSpaceKind.PcaRev=>ConvertColorToVia<PcaReverseColor,T0,T1>(view,from,to,amount,corner),ColorSpaceKind.Xyz=>ConvertColorToVia<XyzColor,T0,T1>(view,from,to,amount,corner),ColorSpaceKind.Xyl=>ConvertColorToVia<XylColor,T0,T1>(view,from,to,amount,corner),ColorSpaceKind.Lab=>ConvertColorToVia<LabColor,T0,T1>(view,from,to,amount,corner),ColorSpaceKind.Luv=>ConvertColorToVia<LuvColor,T0,T1>(view,from,to,amount,corner),ColorSpaceKind.Lch=>ConvertColorToVia<LchColor,T0,T1>(view,from,to,amount,corner),ColorSpaceKind.Oklab=>ConvertColorToVia<OkLabColor,T0,T1>(view,from,to,amount,corner),ColorSpaceKind.Oklch=>ConvertColorToVia<OkLchColor,T0,T1>(view,from,to,amount,corner),_=>throw new ArgumentOutOfRangeException("m")
    };
  }
  public static RgbColor FromVector(ColorSpaceKind 
    space, Vector3 values)
  {
    // values are read as the components of the chosen space and turned into RGB through that
    // type's Rgb property. The Rgb kind alone wraps them directly, with no conversion.
    return space switch
    {ColorSpaceKind.Rgb=>new RgbColor(values),ColorSpaceKind.Hsv=>new HsvColor(values).Rgb,ColorSpaceKind.Hsl=>new HslColor(values).Rgb,ColorSpaceKind.Cmyk=>new CmykColor(values).Rgb,ColorSpaceKind.Cmy=>new CmyColor(values).Rgb,ColorSpaceKind.Yiq=>new YiqColor(values).Rgb,ColorSpaceKind.Yuv=>new YuvColor(values).Rgb,ColorSpaceKind.Ycbcr=>new YCbCrColor(values).Rgb,ColorSpaceKind.Pca=>new PcaColor(values).Rgb,ColorSpaceKind.PcaRev=>new PcaReverseColor(values).Rgb,ColorSpaceKind.Xyz=>new XyzColor(values).Rgb,ColorSpaceKind.Xyl=>new XylColor(values).Rgb,ColorSpaceKind.Lab=>new LabColor(values).Rgb,ColorSpaceKind.Luv=>new LuvColor(values).Rgb,ColorSpaceKind.Lch=>new LchColor(values).Rgb,ColorSpaceKind.Oklab=>new OkLabColor(values).Rgb,ColorSpaceKind.Oklch=>new OkLchColor(values).Rgb,_=>throw new ArgumentOutOfRangeException("m")
    };
  }
  /// <summary>
  /// Unpacks the given space into the 3 floats representing each value.
  /// </summary>
  public static void GetComponents<T0>(T0 
    color,ColorSpaceKind
    space,out float first,out float second,out float third)where T0:struct,IVector3
  {
    Vector3 values;
    // The Rgb case copies X, Y and Z as they are. Every other kind converts color with that
    // space's FromColor and takes its Values, so the three outputs follow that space's component
    // order.
    switch(space)
    {case ColorSpaceKind.Rgb:values=new Vector3(color.X,color.Y,color.Z);
      break;case ColorSpaceKind.Hsv:
      values=HsvColor.FromColor(color).Values;
      break;case ColorSpaceKind.Hsl:
      values=HslColor.FromColor(color).Values;
      break;case ColorSpaceKind.Cmyk:
      values=CmykColor.FromColor(color).Values;
      break;case ColorSpaceKind.Cmy:
      values=CmyColor.FromColor(color).Values;
      break;case ColorSpaceKind.Yiq:
      values=YiqColor.FromColor(color).Values;
      break;case ColorSpaceKind.Yuv:
      values=YuvColor.FromColor(color).Values;
      break;case ColorSpaceKind.Ycbcr:
      values=YCbCrColor.FromColor(color).Values;
      break;case ColorSpaceKind.Pca:
      values=PcaColor.FromColor(color).Values;
      break;case ColorSpaceKind.PcaRev:
      values=PcaReverseColor.FromColor(color).Values;
      break;case ColorSpaceKind.Xyz:
      values=XyzColor.FromColor(color).Values;
      break;case ColorSpaceKind.Xyl:
      values=XylColor.FromColor(color).Values;
      break;case ColorSpaceKind.Lab:
      values=LabColor.FromColor(color).Values;
      break;case ColorSpaceKind.Luv:
      values=LuvColor.FromColor(color).Values;
      break;case ColorSpaceKind.Lch:
      values=LchColor.FromColor(color).Values;
      break;case ColorSpaceKind.Oklab:
      values=OkLabColor.FromColor(color).Values;
      break;case ColorSpaceKind.Oklch:
      values=OkLchColor.FromColor(color).Values;
      break;default:
      throw new ArgumentOutOfRangeException("m");}
    Vector3 components=values;
    first=components.X;
    second=components.Y;
    third=components.Z;
  }
  // ================================================================================ //
  //                                    ADJUSTMENTS
  // ================================================================================ //
  /// <summary>
  ///  Applies the given adjustment to the color.
  /// </summary>
  public static RgbColor ApplyAdjustment<T0>(T0 color,ColorAdjustment adjustment)where T0:struct,IVector3
  {
    // Each listed adjustment maps to one helper with amount 0.5 and bounds 0 to 1. Desaturate uses
    // the Standard channel, so its three 1/3 weights have no effect, because GetChannelValue reads
    // the weights only for Weighted. DarkenCmyk and BrightenCmyk scale the CMYK key up and down.
    // BrightenRgb scales YIQ in-phase and DarkenRgb scales YIQ quadrature. Any unlisted adjustment
    // returns the input components unchanged as an RgbColor.
    return adjustment switch
    {ColorAdjustment.Invert=>Invert(color),ColorAdjustment.Complement=>Complement(color),ColorAdjustment.XComplement=>ComplementShiftLuminance(color),ColorAdjustment.YComplement=>ContrastingTextColor(color),ColorAdjustment.Desaturate=>ToGrayscale(color,ChannelKind.Standard,1.0f/3.0f,1.0f/3.0f,1.0f/3.0f),ColorAdjustment.SaturateHalf=>IncreaseChroma(color,0.5f,0.0f,1.0f),ColorAdjustment.DesaturateHalf=>DecreaseChroma(color,0.5f,0.0f,1.0f),ColorAdjustment.LightenHalf=>IncreaseLuminance(color,0.5f,0.0f,1.0f),ColorAdjustment.DarkenHalf=>DecreaseLuminance(color,0.5f,0.0f,1.0f),ColorAdjustment.DarkenCmyk=>IncreaseSaturation(color,0.5f,0.0f,1.0f),ColorAdjustment.BrightenCmyk=>DecreaseSaturation(color,0.5f,0.0f,1.0f),ColorAdjustment.BrightenRgb=>IncreaseBrightness(color,0.5f,0.0f,1.0f),ColorAdjustment.DarkenRgb=>IncreaseValue(color,0.5f,0.0f,1.0f),_=>new RgbColor(color.X,color.Y,color.Z)
    };
  }
  /// <summary>
  /// Gets the inverted color (literally just 1 minus each of the 3 color
  /// values).
  /// </summary>
  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  public static RgbColor Invert<T0>(T0 color)where T0:struct,IVector3
  {
    // No clamping is applied, so inputs in 0..1 stay in 0..1: (0.2, 0.7, 1.0) becomes (0.8, 0.3,
    // 0.0).
    return new RgbColor(1.0f -color.X,1.0f -color.Y,1.0f -color.Z);
  }
  /// <summary>
  /// Gets the complementary color by rotating the hue half a turn.
  /// </summary>
  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  public static RgbColor Complement<T0>(T0 color)where T0:struct,IVector3
  {
    // The converted struct is copied so that only the hue changes, while saturation and luminance
    // carry over from the conversion.
    HslColor v=HslColor.FromColor(color);
    HslColor ret=v;
    // Hue is stored as a fraction of a turn, so adding half a turn gives the complement: a hue of
    // 0.25 becomes 0.75.
    ret.Hue=(v.Hue + 0.5f) % 1.0f;
    return ret.Rgb;
  }
  /// <summary>
  /// Same as the complementary color, but also shifts the luminance by half.
  /// </summary>
  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  public static RgbColor ComplementShiftLuminance<T0>(T0 color)where T0:struct,IVector3
  {
    HslColor v=HslColor.FromColor(color);
    HslColor ret=v;
    ret.Hue=(v.Hue + 0.5f) % 1.0f;
    // Luminance moves by exactly half and stays in range for input in 0..1: 0.2 becomes 0.7 and
    // 0.8 becomes 0.3. An input of 0.5 drops to 0.0, because the lower branch needs a value
    // strictly under 0.5.
    ret.Luminance=v.Luminance < 0.5f ? v.Luminance + 0.5f : v.Luminance - 0.5f;
    return ret.Rgb;
  }
  /// <summary>
  /// Picks the text color that reads well on top of the given color.
  /// </summary>
  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  public static RgbColor ContrastingTextColor<T0>(T0 color)where T0:struct,IVector3
  {
    HslColor v=HslColor.FromColor(color);
    // Any color whose HSL Brightness is under 200/255 gets white text, whatever its hue.
    if(v.Brightness < (200.0f/255.0f))
    {
      return RgbColor.White;
    }

    float l=v.Hue;
    // For bright colors the hue decides. Hues below 13/180 or above 100/180 get white only when
    // chroma exceeds 70/255. Every other bright color, including all hues between the two bounds,
    // gets black.
    if((l < (13.0f/180.0f) || l > (100.0f/180.0f)))
    {
      if(v.Chroma > (70.0f/255.0f))
      {
        return RgbColor.White;
      }
      return RgbColor.Black;
    }
    return RgbColor.Black;
  }
  /// <summary>
  /// Turns a color into gray, using the value of the given channel.
  /// </summary>
  public static RgbColor ToGrayscale<T0>(T0 
    color,ChannelKind
    channel=ChannelKind.Weighted,float redWeight=1.0f / 3.0f,float greenWeight=1.0f / 3.0f,float blueWeight=1.0f / 3.0f)where T0:struct,IVector3
  {
    // The gray level is a single channel value from GetChannelValue, copied into all three
    // components: with the default arguments, (0.9, 0.3, 0.0) gives 0.4 in each.
    float c=GetChannelValue(color,channel,redWeight,greenWeight,blueWeight);
    return new RgbColor(c,c,c);
  }
  /// <summary>
  /// Decreases the chroma by a given amount. This approaches 0.
  /// </summary>
  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  public static RgbColor DecreaseChroma<T0>(T0 color,float amount=0.5f,float min=0.0f,float max=1.0f)where T0:struct,IVector3
  {
    // Chroma is scaled by 1 - amount rather than reduced by a fixed step. The default therefore
    // halves it (0.6 becomes 0.3), and repeated calls only approach zero. An amount above 1 gives
    // a negative product, which the clamp raises to min.
    HslColor v=HslColor.FromColor(color);
    HslColor ret=v;
    ret.Chroma=MathUtil.Clamp(v.Chroma * (1.0f -amount),min,max);
    return ret.Rgb;
  }
  /// <summary>
  /// Increases the chroma by a given amount.
  /// </summary>
  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  public static RgbColor IncreaseChroma<T0>(T0 color,float amount=0.5f,float min=0.0f,float max=1.0f)where T0:struct,IVector3
  {
    HslColor v=HslColor.FromColor(color);
    HslColor ret=v;
    // Scaling by 1 + amount can leave the range: 0.8 times 1.5 is 1.2, which the clamp caps at
    // max, 1.0. A chroma of zero stays zero whatever the amount.
    ret.Chroma=MathUtil.Clamp(v.Chroma * (1.0f + amount),min,max);
    return ret.Rgb;
  }
  /// <summary>
  /// Decreases the luminance by a given amount. This approaches 0.
  /// </summary>
  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  public static RgbColor DecreaseLuminance<T0>(T0 
    color,float amount=0.5f,float min=0.0f,float max=1.0f)where T0:struct,IVector3
  {
    HslColor v=HslColor.FromColor(color);
    HslColor ret=v;
    // As in DecreaseChroma, the default amount halves the luminance: 0.6 becomes 0.3.
    ret.Luminance=MathUtil.Clamp(v.Luminance * (1.0f - amount),min,max);
    return ret.Rgb;
  }
  /// <summary>
  /// Increases the luminance by a given amount.
  /// </summary>
  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  public static RgbColor IncreaseLuminance<T0>(T0 
    color,float amount=0.5f,float min=0.0f,float max=1.0f)where T0:struct,IVector3
  {
    HslColor v=HslColor.FromColor(color);
    HslColor ret=v;
    // Zero luminance stays zero. A luminance of 0.8 with the default amount gives 1.2, which is
    // capped at max.
    ret.Luminance=MathUtil.Clamp(v.Luminance * (1.0f + amount),min,max);
    return ret.Rgb;
  }
  /// <summary>
  /// Scales only the CMYK key by 1 + amount, clamped to min and max, and leaves cyan, magenta and
  /// yellow as FromColor produced them. A key of 0.4 becomes 0.6 with the default amount.
  /// </summary>
  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  public static RgbColor IncreaseSaturation<T0>(T0 color,float amount=0.5f,float min=0.0f,float max=1.0f)where T0:struct,IVector3
  {
    CmykColor v=CmykColor.FromColor(color);
    CmykColor ret=v;
    ret.Key=MathUtil.Clamp(v.Key * (1.0f + amount),min,max);
    return ret.Rgb;
  }
  /// <summary>
  /// Mirror of IncreaseSaturation that scales the CMYK key by 1 - amount, so the default halves it:
  /// 0.4 becomes 0.2.
  /// </summary>
  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  public static RgbColor DecreaseSaturation<T0>(T0 
    color,float amount=0.5f,float min=0.0f,float max=1.0f)where T0:struct,IVector3
  {
    CmykColor v=CmykColor.FromColor(color);
    CmykColor ret=v;
    ret.Key=MathUtil.Clamp(v.Key * (1.0f - amount),min,max);
    return ret.Rgb;
  }
  /// <summary>
  /// Scales only the YIQ in-phase component by 1 + amount and clamps it to min and max. With the
  /// default min of 0, a negative in-phase value ends at 0.
  /// </summary>
  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  public static RgbColor IncreaseBrightness<T0>(T0 
    color,float amount=0.5f,float min=0.0f,float max=1.0f)where T0:struct,IVector3
  {
    YiqColor v=YiqColor.FromColor(color);
    YiqColor ret=v;
    ret.InPhase=MathUtil.Clamp(v.InPhase * (1.0f + amount),min,max);
    return ret.Rgb;
  }
  /// <summary>
  /// Works like IncreaseBrightness but on the YIQ quadrature component. Luma and in-phase pass
  /// through unchanged.
  /// </summary>
  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  public static RgbColor IncreaseValue<T0>(T0 
    color,float amount=0.5f,float min=0.0f,float max=1.0f)where T0:struct,IVector3
  {
    YiqColor v=YiqColor.FromColor(color);
    YiqColor ret=v;
    ret.Quadrature=MathUtil.Clamp(v.Quadrature * (1.0f + amount),min,max);
    return ret.Rgb;
  }
  /// <summary>
  /// Multiplies all values by the vector <paramref name="red"/>,
  /// <paramref name="green"/>, and <paramref name="blue"/> and saturates the
  /// result.
  /// </summary>
  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  public static RgbColor ScaleChannels<T0>(T0 color,float red=1.0f,float green=1.0f,float blue=1.0f)where T0:struct,IVector3
  {
    // The multiply is per component, not a dot product: (0.8, 0.5, 0.2) with factors (2, 1, 0.5)
    // gives (1.6, 0.5, 0.1) before Saturate.
    return new RgbColor(Vector3Extensions.Saturate(color.ToVector3() * new Vector3(red,green,blue)));
  }
  /// <summary>
  /// Gets the value of the given channel of the color.
  /// </summary>
  public static float GetChannelValue<T0>(T0 
    color, ChannelKind 
    channel = ChannelKind.Weighted,float redWeight = 1.0f / 3.0f,float greenWeight = 1.0f / 3.0f,float blueWeight = 1.0f / 3.0f)where T0:struct,IVector3
  {
    // Weighted is the only case that reads the three weight parameters, and with the defaults it
    // is the plain mean: (1, 0.5, 0) gives 0.5. Median and MidRange differ: for (0.2, 0.9, 0.5),
    // Median gives 0.5 while MidRange gives (0.2 + 0.9) / 2 = 0.55. The Lab aggregate cases reduce
    // the three Lab components, not the RGB ones. An unlisted channel throws
    // ArgumentOutOfRangeException naming channel.
    float result = channel switch
    {
      ChannelKind.Weighted => Vector3.Dot(color.ToVector3(),new Vector3(redWeight,greenWeight,blueWeight)),
      ChannelKind.Rec601 => Vector3.Dot(color.ToVector3(),Rec601Luma.Coefficients),
      ChannelKind.Rec709 => Vector3.Dot(color.ToVector3(),Rec709Luma.Coefficients),
      ChannelKind.Rec2020 => Vector3.Dot(color.ToVector3(),Rec2020Luma.Coefficients),
      ChannelKind.Standard => Vector3.Dot(color.ToVector3(),RgbColor.Defaults.LumaWeights),
      ChannelKind.Luminance => HslColor.FromColor(color).Luminance,
      ChannelKind.Red => color.X,
      ChannelKind.Green => color.Y,
      ChannelKind.Blue => color.Z,
      ChannelKind.Min => Math.Min(Math.Min(color.X,color.Y),color.Z),
      ChannelKind.Max => Math.Max(Math.Max(color.X,color.Y),color.Z),
      ChannelKind.Median => MathUtil.Median<float>(color.X,color.Y,color.Z),
      ChannelKind.Monitor => Vector3.Dot(color.ToVector3(),MathUtil.ColorWeights.Monitor),
      ChannelKind.CmyYellow => CmyColor.FromColor(color).Yellow,
      ChannelKind.CmykKey => CmykColor.FromColor(color).Key,
      ChannelKind.LuvLightness => LuvColor.FromColor(color).Lightness,
      ChannelKind.XyzLuminance => XyzColor.FromColor(color).Luminance,
      ChannelKind.YuvLuma => YuvColor.FromColor(color).Luma,
      ChannelKind.MidRange => (Math.Min(Math.Min(color.X,color.Y),color.Z) + Math.Max(Math.Max(color.X,color.Y),color.Z)) / 2.0f,
      ChannelKind.LabL => LabColor.FromColor(color).L,
      ChannelKind.LabA => LabColor.FromColor(color).A,
      ChannelKind.LabB => LabColor.FromColor(color).B,
      ChannelKind.LabMin => Vector3Extensions.MinComponent(LabColor.FromColor(color).Values),
      ChannelKind.LabMedian => Vector3Extensions.MedianComponent(LabColor.FromColor(color).Values),
      ChannelKind.LabMax => Vector3Extensions.MaxComponent(LabColor.FromColor(color).Values),
      ChannelKind.LabMean => Vector3Extensions.MeanComponent(LabColor.FromColor(color).Values),
      _ => throw new ArgumentOutOfRangeException(nameof(channel))

    };
    return result;
  }
  
  // ================================================================================ //
  //                              TYPE CONVERTERS
  // ================================================================================ //
  /// <summary>
  /// Formats the color as a hex string. When an alpha is given it replaces the
  /// alpha byte and 8 digits are written, otherwise only the 6 color digits.
  /// </summary>
  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  public static string ToHex<T0>(T0 
    color,System.Nullable<float> alpha = default, bool upperCase = false)where T0:IRecordShape
  {
    // The packed value carries alpha in its lowest byte, since both branches below either replace
    // or drop the bottom 8 bits.
    uint rgba=color.Dimensions.Rgba;
    if(alpha!=null)
    {
      rgba &= 0xFFFFFF00;
      // The alpha fraction is scaled to 0..255 and truncated, not rounded: 0.5 becomes 127,
      // written as 7f.
      rgba |= (uint)(alpha.Value * 255.0f);
      return rgba.ToString(upperCase? "X8" : "x8");
    }
    // Shifting out the alpha byte leaves the 24 color bits, so the x6 format always writes exactly
    // six digits, with leading zeros kept.
    rgba >>= 8;
    return rgba.ToString(upperCase? "X6" : "x6");
  }
}
