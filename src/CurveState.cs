/*
 * Keeps two optional saved rectangles, a scale mode and option flag bits, and Compute combines
 * them with a caller-supplied measure callback to produce a size, origin, scale kind and bounds.
 * The second rectangle is used only when auto-fit is requested, the mode is Auto and that
 * rectangle exists. Otherwise the first rectangle is used, or the available size with no origin.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;

public partial class CurveState : JsonSettingsBase
{
	[JsonPropertyName("")]
	public BoundsRect<int>? FirstSample
	{
		get
		{
			return firstSample;
		}
		set
		{
			firstSample = value;
		}
	}

	[JsonPropertyName("")]
	public BoundsRect<int>? SecondSample
	{
		get
		{
			return secondSample;
		}
		set
		{
			secondSample = value;
		}
	}

	[JsonPropertyName("")]
	public ScaleKind ScaleMode
	{
		get
		{
			return scaleMode;
		}
		set
		{
			scaleMode = value;
		}
	}

	[JsonPropertyName("")]
	public OptionFlags2 Flags
	{
		get
		{
			return flags;
		}
		set
		{
			flags = value;
		}
	}

	/// <summary>
	/// This property tests or sets only the Enabled bit and leaves the other bits of Flags as they
	/// are.
	/// </summary>
	[JsonIgnore]
	public bool IsEnabled
	{
		get
		{
			return (Flags & OptionFlags2.Enabled) != 0;
		}
		set
		{
			Flags = (value ? (Flags | OptionFlags2.Enabled) : (Flags & ~OptionFlags2.Enabled));
		}
	}

	public void Compute<T>(Dimensions<int> available, Dimensions<int> padding, bool autoFit, Func<T, ChartHost2<int>?, Dimensions<int>, BoundsRect<int>?> measure, T state, out Dimensions<int>? fittedSize, out ChartHost2<int>? origin, out ScaleKind scaleKind, out BoundsRect<int> bounds)
	{
		fittedSize = null;
		origin = null;
		scaleKind = ScaleMode;
		bool useSecond = autoFit && ScaleMode == ScaleKind.Auto;

		Dimensions<int> firstSize;
		ChartHost2<int>? firstOrigin;
		if (CoreUtilities.TryGetNullable<BoundsRect<int>>(FirstSample, out var first))
		{
			firstSize = first.ajkb;
			firstOrigin = first.ajka;
		}
		else
		{
			firstSize = available;
			firstOrigin = null;
		}

		Dimensions<int> selectedSize;
		ChartHost2<int>? selectedOrigin;
		if (useSecond && CoreUtilities.TryGetNullable<BoundsRect<int>>(SecondSample, out var second))
		{
			selectedSize = second.ajkb;
			selectedOrigin = second.ajka;
		}
		else
		{
			selectedSize = firstSize;
			selectedOrigin = firstOrigin;
		}

		Dimensions<int> size = Arithmetic.MaxSize<int>(selectedSize, padding);
		BoundsRect<int>? measured = measure(state, selectedOrigin, size);
		if (autoFit)
		{
			if (measured.HasValue)
			{
				// For example, a size of 1000x800 and a measured 900x700 give about 855x665, which
				// is then combined with padding.
				size = Arithmetic.MaxSize<int>(Arithmetic.MinSize<int>(size, Arithmetic.ScaleSize<int, double>(measured.Value.ajkb, 0.95)), padding);
			}
			fittedSize = size;
		}

		if (selectedOrigin.HasValue)
		{
			origin = selectedOrigin;
		}
		else if (useSecond && measured.HasValue)
		{
			// With no stored origin, auto mode places the measured rectangle inside the fitted
			// size and takes its origin; this runs even when there is no second sample.
			origin = Arithmetic.Place<int>(measured.Value, fittedSize.GetValueOrDefault(available), true).ajka;
		}
		else
		{
			origin = null;
		}

		// The bounds always use the first sample's size, or the available size, whichever sample
		// was chosen, and the origin defaults to zero.
		bounds = new BoundsRect<int>(origin ?? ChartHost2<int>.Zero(), firstSize);
		if (autoFit)
		{
			scaleKind = (useSecond ? ScaleKind.Auto : ScaleMode);
		}
	}
}
