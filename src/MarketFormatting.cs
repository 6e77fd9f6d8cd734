/*
 * Converts dates between UTC and a local time zone and maps price changes and flag masks to colors
 * and display symbols. The zone comes from TimeZoneInfo.Local on first read and stays cached in a
 * shared static field until ResetTimeZone clears it, so the next read picks up the current system
 * zone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuaraRa;

internal static class MarketFormatting
{
	private static TimeZoneInfo localTimeZone;

	internal static TimeZoneInfo LocalTimeZone
	{
		get
		{
			return localTimeZone ??= TimeZoneInfo.Local;
		}
		private set
		{
			localTimeZone = value;
		}
	}

	internal static void ResetTimeZone()
	{
		LocalTimeZone = null;
	}

	internal static DateTime ToLocalTime(DateTime value)
	{
		// Local values pass through unchanged, since ConvertTimeFromUtc throws for Local kind; it
		// treats Unspecified as UTC.
		if (value.Kind == DateTimeKind.Local)
		{
			return value;
		}
		return TimeZoneInfo.ConvertTimeFromUtc(value, LocalTimeZone);
	}

	internal static DateTimeRange ToLocalRange(DateTimeRange range)
	{
		return range.ToUniversalRange(LocalTimeZone, false);
	}

	internal static DateTime GetDate(DateTime value)
	{
		return value.Date;
	}

	internal static DateTimeRange GetDayRange(DateTime value)
	{
		// Centers a span of TimeUnits.OneDay on value and pulls the end back one second, so if
		// OneDay is 24 hours, a value at noon gives 00:00:00 to 23:59:59 of that day.
		return new DateTimeRange(value - TimeUnits.OneDay / 2.0, (value + TimeUnits.OneDay / 2.0).AddSeconds(-1.0));
	}

	internal static DateTime ToUtcTime(DateTime value)
	{
		return DateTimeHelpers.ToUtcKind(value, LocalTimeZone, false);
	}

	internal static DateTimeRange ToUtcRange(DateTimeRange range)
	{
		return range.ToLocalRange(LocalTimeZone, false);
	}

	internal static ColorValue CreateArrowShape(double change, ColorValue color)
	{
		// Intensity is |change| × 0.005: a change of 40 gives 0.2, so 0.3 for the luminance or
		// saturation step, 0.4 for the middle channel and 0.13 as the last argument; zero takes
		// the non-negative branch.
		float intensity = (float)(double.Abs(change) * 0.01 * 0.5);
		ColorValue shifted = change >= 0.0
			? ColorConversion.IncreaseLuminance<ColorValue>(color, intensity * 1.5f, 0f, 1f)
			: ColorConversion.DecreaseSaturation<ColorValue>(color, intensity * 1.5f, 0f, 1f);
		return new ColorValue(ColorConversion.ScaleChannels<RgbColor>(shifted, 1f, intensity * 2f, 1f), intensity * 0.65f);
	}

	internal static string GetChangeSymbol(double percent)
	{
		// Bands are inclusive and checked in order; values between them, beyond ±100 or NaN give
		// the empty string, so 97 gives ▲ and 50 gives nothing.
		return percent switch
		{
			>= 95.0 and <= 100.0 => "▲",
			>= -100.0 and <= -95.0 => "▼",
			>= -5.0 and <= 5.0 => "✖",
			_ => ""
		};
	}

	internal static string GetDirectionArrow(double value, KeyGlyph glyph)
	{
		switch (glyph)
		{
			case KeyGlyph.Down:
				return "↓";
			case KeyGlyph.Up:
				return "↑";
			default:
				return "";
		}
	}

	internal static bool IsCombinedFlag(ByteMask mask)
	{
		return FlagHelper.HasAnyFlags<ByteMask>(mask, ByteMask.Neutral | ByteMask.Cross | ByteMask.Down | ByteMask.Bottom | ByteMask.DownWeak);
	}

	internal static string GetFlagSymbol(ByteMask mask)
	{
		// Matches exact mask values only, so any combination other than Neutral | Cross yields an
		// empty string.
		switch (mask)
		{
			case ByteMask.Neutral:
				return "☯";
			case ByteMask.Cross:
				return "✖";
			case ByteMask.Bottom:
				return "▼";
			case ByteMask.Top:
				return "▲";
			case ByteMask.Down:
				return "↓";
			case ByteMask.UpWeak:
				return "↓";
			case ByteMask.Up:
				return "↑";
			case ByteMask.DownWeak:
				return "↑";
			case ByteMask.Neutral | ByteMask.Cross:
				return "✖";
			default:
				return "";
		}
	}

	internal static string GetFlagSignSymbol(ByteMask mask)
	{
		switch (mask)
		{
			case ByteMask.Neutral:
				return "☯";
			case ByteMask.Cross:
				return "✖";
			case ByteMask.Bottom:
				return "▼";
			case ByteMask.Top:
				return "▲";
			case ByteMask.Up:
			case ByteMask.UpWeak:
			case ByteMask.Up | ByteMask.UpWeak:
				return "➕";
			case ByteMask.Down:
			case ByteMask.DownWeak:
			case ByteMask.Down | ByteMask.DownWeak:
				return "➖";
			case ByteMask.Neutral | ByteMask.Cross:
				return "✖";
			default:
				return "";
		}
	}

	internal static IReadOnlyList<LocalMoment> GetFilteredDates(DateTimeRange range)
	{
		// Steps one DateTimeHelpers.Day at a time, keeps only days whose LocalMoment is in the
		// Business category and copies them to an array.
		return range.EnumerateByStep(DateTimeHelpers.Day, false)
			.Select(date => new LocalMoment(date))
			.Where(moment => moment.Zone == EntryCategory.Business)
			.ToArray();
	}

	/// <summary>A UTC moment in the local time zone, in <paramref name="format"/>.</summary>
	internal static string FormatDate(DateTime value, string format)
	{
		return ToLocalTime(value).ToString(format);
	}

	internal static string FormatRange(DateTimeRange range, string format)
	{
		return FormatDate(range.Start, format) + " - " + FormatDate(range.End, format);
	}
}
