/*
 * Builds the program's user-facing strings: joined lists, activity summaries, value lines, and
 * sentences that describe a cycle value, a time window or a quartet for a diary entry. Most
 * sentence builders first call GetPronounForms, which picks second-person or third-person wording
 * for the entry, then place those forms around cycle labels, tags and names. Numbers go through
 * FormatNumber, which rounds, shows near-zero results as zero and adds a suffix or a percent sign
 * based on settings. The class keeps no fields of its own and reads AppSettings2.AppSettings at
 * each call, so output follows the current settings. The forwarding members near the end expose
 * the same builders under other names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;


/// <summary>
/// Static and stateless; each result depends only on the arguments, the called helpers and the
/// settings values read during the call.
/// </summary>
internal static class TextFormatter
{
	internal const String AlertsEnabledMessage = "Alerts are enabled for this activity.";

	internal static String JoinList(IEnumerable<String> items, Boolean replaceLastSeparator = true)
	{
		// Items are joined with ", " as the separator, and the remaining arguments are passed as
		// fixed values.
		String joined = CollectionExtensions2.JoinText(items, ", ", null, default(IndexRange<Int32>), true, null);

		// When the flag is set, ReplaceLast rewrites the final ", " separator with an ordinal
		// match, so culture rules never affect which separator is found.
		if (replaceLastSeparator)
			joined = StringExtensions.ReplaceLast(joined, ", ", "", StringComparison.Ordinal);

		return joined;
	}

	internal static String StripLineBreaks(String text)
	{
		// Only the two-character \r\n pair is matched, so a lone \n or \r is left in the text.
		return text.Replace("\r\n", "", StringComparison.Ordinal);
	}

	internal static String FormatEntrySummary(Activity activity, DateTimeRange range, DiaryEntry? entry = null)
	{
		// A customised activity shows its Title followed by a line break. Otherwise the Name runs
		// straight into the following label. Start and End are converted with
		// MarketFormatting.ToLocalTime before printing, and the duration is shown in days, hours
		// and minutes.
		return
			$"{(activity.IsCustomised ? activity.Title + "\r\n" : activity.Name)}" +
			$"{"Moon phase"}: {DateTimeHelpers.FormatDuration(range.Duration, false, false, false, " ", Flags8.Days | Flags8.Hours | Flags8.Minutes, false)}\r\n" +
			$"{"Age"}: {MarketFormatting.ToLocalTime(range.Start).ToString("")}\r\n" +
			$"{"Have"}: {MarketFormatting.ToLocalTime(range.End).ToString("")}\r\n" +
			$"{FormatDetailText(activity)}";
	}

	internal static String FormatDetailText(Activity activity)
	{
		// The three parts are joined with \r\n and then passed through StripLineBreaks, so the
		// result is one run of text: Label4, Title, then the criteria joined by ", " with each
		// item's ToString, ending in a period.
		return StripLineBreaks(
			$"{activity.Label4}\r\n" +
			$"{activity.Title}\r\n" +
			$"{CollectionExtensions2.JoinText(activity.Criteria, ", ", band => band.ToString(), default(IndexRange<Int32>), true, null)}.");
	}

	/// <summary>
	/// The number uses the PercentageDecimals setting, and FormatNumber may add a percent sign
	/// after it.
	/// </summary>
	internal static String FormatValueLine(Cycle2 cycle, Double value)
		=> $"Phase {cycle.Name} → {FormatNumber(value, AppSettings2.AppSettings.PercentageDecimals)}";

	internal static String FormatDateSchedule(DateTime date, DiaryEntry entry, Int32[] limits)
	{
		// The same limits array selects both the averaged score (from the date and the entry's own
		// date) and the cycles whose labels and tags the sentence names.
		return DescribeChangeByValue(ChartMath.AverageScore(date, entry.Date, limits), Cycle2.Registry.GetItems(limits), entry);
	}

	internal static String DescribeChangeByValue(Double value, IEnumerable<Cycle2> cycles, DiaryEntry? entry)
	{
		// Only the possessive, subject, object and verb forms are used here. The pronoun, object
		// pronoun and auxiliary forms are discarded.
		GetPronounForms(entry, out String possessive, out String subjectName, out String objectName, out _, out _, out String verb, out _);
		String capitalized = StringExtensions.Capitalize(possessive, Pip.FirstLetter, false, null);

		// Bands are tested in order, and the first match wins. The neutral band −5..5 comes first,
		// so 3 returns here even though it also lies in (0, 25]. Each lower band is open at its
		// bottom: −25 fails "> −25", so it falls into the (−50, −25] band. A value of 5.5 reaches
		// the (0, 25] branch.
		if (value is <= 5 and >= -5)
			return $"{possessive} {subjectName} {verb}.";

		if (value is > 75 and <= 100)
			return $"{capitalized} {objectName}{JoinFirstLabels(cycles)}!";

		if (value is > 50 and <= 75)
			return $"{capitalized} {objectName}{JoinFirstLabels(cycles)}!";

		if (value is > 25 and <= 50)
			return $"{capitalized} {possessive} {JoinFirstTags(cycles)}.";

		if (value is > 0 and <= 25)
			return $"{capitalized} {possessive} {JoinFirstTags(cycles)}.";

		if (value is > -25 and <= 0)
			return $"{capitalized} {subjectName} {JoinFirstTags(cycles)}!";

		if (value is > -50 and <= -25)
			return $"{capitalized} {subjectName} {JoinFirstTags(cycles)}!";

		if (value is > -75 and <= -50)
			return $"{capitalized}{capitalized}{JoinFirstLabels(cycles)}{subjectName}.";

		if (value is >= -100 and <= -75)
			return $"{capitalized}{objectName} {JoinFirstLabels(cycles)}! {possessive} {JoinFirstTags(cycles)}.";

		// Reached only for values above 100, values below −100, or NaN, because each comparison
		// with NaN is false.
		return "";
	}

	public static String DescribeStatus(Quartet quartet, DiaryEntry? entry = null, Boolean describeTrend = true, Boolean describeLow = true)
	{
		// A quartet without a leading pair produces no text, and later steps never run.
		if (!quartet.HasLeadingPair)
			return "";

		GetPronounForms(entry, out _, out _, out String objectName, out _, out String objectPronoun, out String verb, out _);

		StringBuilder builder = new StringBuilder();
		KeyGlyph sign = quartet.CommonSign;
		// The common sign drives two things: the rating here and the direction wording in the
		// trend part.
		ByteMask rating = Quartet.ClassifyRating(quartet.Average, sign);
		String values = quartet.JoinValues(", ", 100, false, true);
		Boolean statesSumOrDifference = (rating & (ByteMask.Positive | ByteMask.Negative)) != 0;

		// A rating that carries the Positive or Negative bit always suppresses the trend part,
		// even when the caller asked for it.
		if (describeTrend && statesSumOrDifference)
			describeTrend = false;

		// The one-decimal average in parentheses is shown only when the quartet is not unflagged.
		// The values follow, joined with ", ".
		builder.Append(
			$"{objectName} {verb}'s {quartet.HeaderText}{(quartet.IsUnflagged ? "" : " (" + FormatNumber(quartet.Average, 1) + ")")}'s {objectPronoun} {values}");

		// Cases match the exact rating value, so a combination not listed here (for example
		// Critical with Positive) appends nothing. Only Critical together with Zero gives the
		// mixed wording.
		switch (rating)
		{
			case ByteMask.Positive:
				builder.Append("");
				break;
			case ByteMask.Negative:
				builder.Append("");
				break;
			case ByteMask.Critical:
				builder.Append(" is critical.");
				break;
			case ByteMask.Zero:
				builder.Append(" has zero effect.");
				break;
			case ByteMask.Minimum:
			case ByteMask.NearMinimum:
			case ByteMask.Minimum | ByteMask.NearMinimum:
				builder.Append(" is minimum.");
				break;
			case ByteMask.Maximum:
			case ByteMask.NearMaximum:
			case ByteMask.Maximum | ByteMask.NearMaximum:
				builder.Append(" is maximum.");
				break;
			case ByteMask.Critical | ByteMask.Zero:
				builder.Append(" has a mixed effect.");
				break;
		}

		if (describeTrend)
		{
			builder.Append(" ");

			// A neutral sign adds only the leading space. Ascending gives the ascending wording,
			// and any other non-neutral sign gives descending.
			if (sign == KeyGlyph.Neutral)
			{
				builder.Append("");
			}
			else
			{
				String direction = sign == KeyGlyph.Ascending ? " ascending" : " descending";

				builder.Append($"Refers to the{direction}.");
			}
		}

		if (describeLow && quartet.IsLow)
		{
			// The direction is named only when the rating has neither the Positive nor the
			// Negative bit and the sign is neutral or ascending.
			Boolean namesDirection = !statesSumOrDifference && sign is KeyGlyph.Neutral or KeyGlyph.Ascending;

			builder.Append($" {(namesDirection ? "" + (sign == KeyGlyph.Ascending ? "" : "") : "")}{objectName}");
		}

		// Appended unconditionally with a leading space. When the value falls outside every band,
		// the result ends in that space.
		builder.Append($" {DescribeChangeByValue(quartet.Average, quartet.Pairs, entry)}");

		return builder.ToString();
	}

	private static String JoinFirstLabels(IEnumerable<Cycle2> cycles)
	{
		// Takes each cycle's first label, or the empty literal when it has none. Distinct then
		// drops repeats while keeping first-seen order, before the list is joined.
		return JoinList(cycles.Select(c => c.Labels.FirstOrDefault("")).Distinct(), true);
	}

	private static String JoinFirstTags(IEnumerable<Cycle2> cycles)
	{
		// Works the same way as JoinFirstLabels, but uses each cycle's Tags.
		return JoinList(cycles.Select(c => c.Tags.FirstOrDefault("")).Distinct(), true);
	}

	internal static String DescribeTiming(Cycle2 cycle, DateTime? moment, DiaryEntry entry, Double value, Double previous)
	{
		// All pronoun forms except the auxiliary are used.
		GetPronounForms(entry, out String possessive, out String subjectName, out String objectName, out String pronoun, out String objectPronoun, out String verb, out _);

		// Uses the same neutral band as DescribeChangeByValue.
		if (value is <= 5 and >= -5)
		{
			// Written as a negation so that a NaN in either argument takes this branch, because
			// "previous > value" is false for NaN.
			if (!(previous > value))
				return
					$"{possessive} {cycle.Name}{cycle.Name}" +
					(StringExtensions.IsEmpty(cycle.LabelText) ? "" : cycle.LabelText) +
					(!StringExtensions.IsEmpty(cycle.TagText) ? $"{cycle.TagText}{subjectName} {verb}{cycle.Name}" : "");

			return
				$"{possessive} {cycle.Name}" +
				(!StringExtensions.IsEmpty(cycle.TagText) ? $"{subjectName}{cycle.TagText}" : "");
		}

		String lengthNote = "";
		// Equal values count as not falling.
		Boolean falling = value < previous;
		Boolean positive = value > 0;
		// Approaching means the value is within 25 of zero and moving toward it. Leaving means it
		// is within that range and moving away. For example, 20 after 22 is approaching, −20 after
		// −22 is approaching, and 20 after 18 is leaving. Zero never gets here, because the
		// neutral band has already returned.
		Boolean approaching = Math.Abs(value) < 25 && (positive && falling || !positive && !falling);
		Boolean leaving = Math.Abs(value) < 25 && (positive && !falling || !positive && falling);
		Boolean extreme = Math.Abs(value) > 95;
		String direction = falling ? "" : "";
		String qualifier = "";

		if (approaching)
			qualifier = "";
		else if (leaving)
			qualifier = "";

		String trendSuffix = "";

		if (leaving)
			trendSuffix = "" + (positive ? "" : "");

		// Above 95 in magnitude, the extreme wording replaces the qualifier and direction.
		String state = extreme ? (positive ? "" : "") : qualifier + " " + direction;

		// The remaining-time note needs all three conditions: the setting is on, the cycle has a
		// positive duration, and a moment is given.
		if (AppSettings2.AppSettings.PhaseLengthText && cycle.Duration.TotalSeconds > 0 && moment.HasValue)
		{
			Double elapsedMinutes = ChartMath.GetCycleIndex(DateTimeHelpers.Minute, moment.Value, entry.Date, cycle.Duration);
			// The positive half ends at half the duration, and the negative half ends at the full
			// duration. For example, with 28 days (40320 minutes), a positive value and 10000
			// elapsed minutes, the remaining span is 20160 − 10000 = 10160 minutes, which is 7
			// days, 1 hour and 20 minutes.
			TimeSpan remaining = TimeSpan.FromMinutes((positive ? cycle.Duration.TotalMinutes / 2 : cycle.Duration.TotalMinutes) - elapsedMinutes);

			lengthNote = $"{DateTimeHelpers.FormatDuration(remaining, false, false, false, " ", Flags8.Days | Flags8.Hours | Flags8.Minutes, false)}.";
		}

		// When the cycle has text, the tag sentence and the label sentence are each added only if
		// their text is non-empty, and a closing "!" follows either way.
		return
			$"{objectName} {verb} {state}{objectPronoun} {cycle.Name}{trendSuffix}!{lengthNote}" +
			(cycle.HasText
				? (StringExtensions.IsEmpty(cycle.TagText) ? "" : $" {subjectName} {verb}{cycle.TagText}{(StringExtensions.IsEmpty(cycle.LabelText) ? "" : "")}") +
				  (StringExtensions.IsEmpty(cycle.LabelText) ? "" : " " + pronoun + cycle.LabelText) + "!"
				: "");
	}

	internal static Boolean GetPronounForms(DiaryEntry? entry, out String possessive, out String subjectName, out String objectName, out String pronoun, out String objectPronoun, out String verb, out String auxiliary)
	{
		// Second person applies when there is no entry, when third-person style is off, or when
		// the entry is the user's own. Because || short-circuits, the later checks never
		// dereference a null entry, and that is why the ! operators below hold.
		Boolean secondPerson = entry == null || !AppSettings2.AppSettings.Use3rdPersonStyle || entry.Id == AppSettings2.AppSettings.OwnEntryId;

		possessive = secondPerson ? "" : entry!.NormalizedTitle + "'s";
		subjectName = secondPerson ? "" : entry!.NormalizedTitle;
		objectName = secondPerson ? "" : entry!.NormalizedTitle;
		// In third person, "he" is chosen only for the Male category. Other categories take their
		// own literals.
		pronoun = secondPerson ? "" : entry!.Category == AppointmentType.Male ? "he" : entry.Category == AppointmentType.Female ? "" : "";
		objectPronoun = secondPerson ? "" : entry!.Category == AppointmentType.Male ? "" : entry.Category == AppointmentType.Female ? "" : "";
		verb = secondPerson ? "" : "is";
		auxiliary = secondPerson ? "" : "";

		// Returns true for second-person wording, so callers can tell which style the out values
		// use.
		return secondPerson;
	}

	internal static String DescribeWithNote(Cycle2 cycle, DateTime? moment, DiaryEntry entry, Double value, Double previous, Boolean includeAlert = true)
	{
		// The day index is computed only for a cycle with positive ticks and a given moment.
		String dayNote = cycle.Duration.Ticks <= 0 || !moment.HasValue
			? ""
			: $"{ChartMath.GetCycleIndex(DateTimeHelpers.Day, moment.Value, entry.Date, cycle.Duration)}";

		// The \r\n placed between the day note and the timing sentence is removed again by
		// StripLineBreaks, so the two parts end up adjacent.
		return StripLineBreaks(dayNote + "\r\n" + DescribeTiming(cycle, moment, entry, value, previous) + DescribeAlert(cycle, moment, entry, includeAlert));
	}

	internal static String DescribeFull(Cycle2 cycle, DateTime? moment, DiaryEntry entry, Double value, Double previous, Boolean includeAlert = true, String? suffix = null)
	{
		String dayNote = cycle.Duration.Ticks <= 0 || !moment.HasValue
			? ""
			: $"{ChartMath.GetCycleIndex(DateTimeHelpers.Day, moment.Value, entry.Date, cycle.Duration)}";

		// Works the same way as DescribeWithNote, but puts the formatted value first, using the
		// PercentageDecimals setting and the caller's suffix.
		return StripLineBreaks(
			$"{FormatChange(value, previous, "", AppSettings2.AppSettings.PercentageDecimals, suffix)}{dayNote}\r\n{DescribeTiming(cycle, moment, entry, value, previous)}{DescribeAlert(cycle, moment, entry, includeAlert)}");
	}

	private static String DescribeAlert(Cycle2 cycle, DateTime? moment, DiaryEntry entry, Boolean include = true)
	{
		// The gates run in order and short-circuit, so the access check for ThresholdSetting runs
		// only when a moment exists. DataPoint.TryFind is called only after access passes.
		if (!include || !moment.HasValue ||
		    !Guard<Boolean>.Unwrap(AccessChecker.Check(ProductCatalog.ProductDefinitions.ThresholdSetting, Priority.Default, default(AccessOptions), null)) ||
		    !DataPoint.TryFind(moment.Value, entry.Id, cycle.Id, out DataPoint point))
			return "";

		return
			$" (Alert: {FormatChange(point.Low, point.Low)}{(StringExtensions.HasValue(point.Text) ? $" ({point.Text}" : "")}";
	}

	private static String FormatChange(Double value, Double previous = -100, String prefix = "", Int32 decimals = 0, String? suffix = null)
	{
		// The note appears only when ChartMath.IsWithinTolerance accepts the value. With the
		// default previous of −100, it reads "(hit 100)" unless the value is below −100.
		return prefix + FormatNumber(value, decimals, suffix) + (ChartMath.IsWithinTolerance(value) ? (previous > value ? " (hit 0)" : " (hit 100)") : "");
	}

	internal static String FormatNumber(Double value, Int32 decimals = 0, String? suffix = null, Boolean showPlusSign = false, Boolean approximate = false)
	{
		// Math.Round throws for decimals below 0 or above 15, so callers must stay in that range.
		// Rounding uses the caller's decimals before approximate resets them, so 3.46 with one
		// decimal becomes 3.5, and approximate mode then prints it as a whole number.
		Double rounded = Math.Round(value, decimals);

		if (approximate)
			decimals = 0;

		// Above 10 decimals a fixed 1e-10 is used. Otherwise the tolerance comes from the
		// Tolerances table, one slot past the decimals.
		Double tolerance = decimals > 10 ? 1e-10 : MathUtil.Tolerances[decimals + 1];
		// A rounded value within tolerance of zero prints as zero, so a tiny negative never shows
		// as −0. The plus sign needs both the flag and a strictly positive rounded value. Whole
		// numbers use the "0." format, and decimals go through DateFormatter.CreateString.
		String text = (showPlusSign && rounded > 0 ? "+" : "") + (decimals > 0 ? MathUtil.AreEqual(rounded, 0, tolerance) ? DateFormatter.CreateString(0d, decimals, null) : DateFormatter.CreateString(rounded, decimals, null) : MathUtil.AreEqual(rounded, 0, tolerance) ? "0" : rounded.ToString("0."));

		if (approximate)
			text = "≈" + text;

		// The ?? operator replaces only null, so an explicit suffix, even an empty one, always
		// overrides the percent setting.
		return text + (suffix ?? (AppSettings2.AppSettings.ShowPercentageNextToValue ? "%" : ""));
	}

	internal static String JoinOrderedNames(IEnumerable<DiaryEntry> entries)
	{
		// Names are sorted with the default comparer before joining, so input order does not
		// affect the output.
		return JoinList(entries.Select(c => c.Name).Order(), true);
	}

	// The texts above under the names their callers use.
	internal static String FormatValue(Double value, Int32 decimals = 0, String? suffix = null, Boolean showPlusSign = false, Boolean approximate = false) => FormatNumber(value, decimals, suffix, showPlusSign, approximate);

	internal static String FormatPage(Cycle2 cycle, Double value) => FormatValueLine(cycle, value);

	internal static String FormatAverage(Double value, IEnumerable<Cycle2> cycles, DiaryEntry? entry) => DescribeChangeByValue(value, cycles, entry);

	internal static String FormatQuartet(Quartet quartet, DiaryEntry? entry = null, Boolean describeTrend = true, Boolean describeLow = true) => DescribeStatus(quartet, entry, describeTrend, describeLow);

	internal static String Dump(Quartet quartet, DiaryEntry? entry = null, Boolean describeTrend = true, Boolean describeLow = true) => DescribeStatus(quartet, entry, describeTrend, describeLow);

	internal static String FormatCycleValue(Cycle2 cycle, DateTime? moment, DiaryEntry entry, Double value, Double previous) => DescribeWithNote(cycle, moment, entry, value, previous);

	internal static String FormatSeriesValue(Cycle2 cycle, DateTime? moment, DiaryEntry entry, Double value, Double previous, Boolean includeAlert = true, String? suffix = null) => DescribeFull(cycle, moment, entry, value, previous, includeAlert, suffix);

	internal static String JoinNames(IEnumerable<DiaryEntry> entries) => JoinOrderedNames(entries);

	/// <summary>
	/// The overload is chosen by argument type: a category gives its kind label, and a sequence of
	/// entries gives the sorted name list.
	/// </summary>
	internal static String Describe(EntryCategory category) => GetKindLabel(category);

	internal static String Describe(IEnumerable<DiaryEntry> entries) => JoinOrderedNames(entries);

	internal static String FormatDisplayNumber(Double value, Int32 decimals = 0, String? suffix = null, Boolean showPlusSign = false, Boolean approximate = false) => FormatNumber(value, decimals, suffix, showPlusSign, approximate);

	internal static String Format(Double value, Int32 decimals = 0, String? suffix = null, Boolean showPlusSign = false, Boolean approximate = false) => FormatNumber(value, decimals, suffix, showPlusSign, approximate);

	internal static String Format(Activity activity) => FormatDetailText(activity);

	internal static String FormatValue(Cycle2 cycle, Double value) => FormatValueLine(cycle, value);

	internal static String DescribeValue(Cycle2 cycle, Double value) => FormatValueLine(cycle, value);

	internal static String FormatPageLine(Cycle2 cycle, Double value) => FormatValueLine(cycle, value);


	internal static String FormatDetail(Cycle2 cycle, DateTime? moment, DiaryEntry entry, Double value, Double previous) => DescribeFull(cycle, moment, entry, value, previous);

	internal static String ShortInformation(LocalMoment moment) => FormatRecordLine(moment);

	internal static String GetDisplayText(DiaryEntry entry) => DescribeEntityTraits(entry);

	internal static String Prepare(IEnumerable<String> items, Boolean replaceLastSeparator = true) => JoinList(items, replaceLastSeparator);

	internal static Boolean GetEntryTexts(DiaryEntry? entry, out String possessive, out String subjectName, out String objectName, out String pronoun, out String objectPronoun, out String verb, out String auxiliary)
		=> GetPronounForms(entry, out possessive, out subjectName, out objectName, out pronoun, out objectPronoun, out verb, out auxiliary);

	// A window (in local time) in which a cycle stays below or above its middle line, or at its trough or peak.
	internal static String DescribeBelow(Cycle2 cycle, DateTimeRange range, DiaryEntry? entry) => DescribeWindow(cycle, range, entry, Labels.NegativeLabel);

	internal static String DescribeAbove(Cycle2 cycle, DateTimeRange range, DiaryEntry? entry) => DescribeWindow(cycle, range, entry, Labels.PositiveLabel);

	internal static String DescribeTrough(Cycle2 cycle, DateTimeRange range, DiaryEntry? entry) => DescribeWindow(cycle, range, entry, Labels.MinimumLabel);

	internal static String DescribePeak(Cycle2 cycle, DateTimeRange range, DiaryEntry? entry) => DescribeWindow(cycle, range, entry, Labels.MaximumLabel);

	internal static String DescribeBelowWindow(Cycle2 cycle, DateTimeRange range, DiaryEntry? entry) => DescribeBelow(cycle, range, entry);

	internal static String DescribeAboveWindow(Cycle2 cycle, DateTimeRange range, DiaryEntry? entry) => DescribeAbove(cycle, range, entry);

	internal static String DescribeTroughWindow(Cycle2 cycle, DateTimeRange range, DiaryEntry? entry) => DescribeTrough(cycle, range, entry);

	internal static String DescribePeakWindow(Cycle2 cycle, DateTimeRange range, DiaryEntry? entry) => DescribePeak(cycle, range, entry);

	private static String DescribeWindow(Cycle2 cycle, DateTimeRange range, DiaryEntry? entry, String state)
	{
		// Only the possessive form is used. The three lines are the cycle and state, the duration,
		// then the start and end separated by an en dash.
		GetPronounForms(entry, out String possessive, out _, out _, out _, out _, out _, out _);
		return
			$"{possessive} {cycle.Name}: {state}\r\n" +
			$"{DateTimeHelpers.FormatDuration(range.Duration, false, false, false, " ", Flags8.Days | Flags8.Hours | Flags8.Minutes, false)}\r\n" +
			$"{range.Start.ToString("")} – {range.End.ToString("")}";
	}

	internal static TimeSpan ParseDurationCode(String? code)
	{
		// A null code and any code that matches none of the literals both give
		// ThreeHundredSixtyFiveDays.
		if (code == null)
			return DateTimeHelpers.ThreeHundredSixtyFiveDays;

		// The literals are checked top to bottom with ordinal, case-sensitive string equality, and
		// the first equal one returns. The later month-style cases are two, three and four times
		// ThirtyDays.
		if (code == "")
			return DateTimeHelpers.FiveMinutes;
		if (code == "")
			return DateTimeHelpers.TenMinutes;
		if (code == "")
			return DateTimeHelpers.FifteenMinutes;
		if (code == "")
			return DateTimeHelpers.TwentyMinutes;
		if (code == "")
			return DateTimeHelpers.ThirtyMinutes;
		if (code == "")
			return DateTimeHelpers.FortyFiveMinutes;
		if (code == "")
			return DateTimeHelpers.Hour;
		if (code == "")
			return DateTimeHelpers.TwoHours;
		if (code == "")
			return DateTimeHelpers.ThreeHours;
		if (code == "")
			return DateTimeHelpers.SixHours;
		if (code == "")
			return DateTimeHelpers.TwelveHours;
		if (code == "")
			return DateTimeHelpers.Day;
		if (code == "")
			return DateTimeHelpers.TwoDays;
		if (code == "")
			return DateTimeHelpers.ThreeDays;
		if (code == "")
			return DateTimeHelpers.FiveDays;
		if (code == "")
			return DateTimeHelpers.Week;
		if (code == "")
			return DateTimeHelpers.TwoWeeks;
		if (code == "")
			return DateTimeHelpers.ThreeWeeks;
		if (code == "")
			return DateTimeHelpers.ThirtyDays;
		if (code == "")
			return DateTimeHelpers.ThirtyDays * 2;
		if (code == "")
			return DateTimeHelpers.ThirtyDays * 3;
		if (code == "")
			return DateTimeHelpers.ThirtyDays * 4;
		if (code == "")
			return DateTimeHelpers.OneEightyTwoDays;
		if (code == "")
			return DateTimeHelpers.TwoYears;

		return DateTimeHelpers.ThreeHundredSixtyFiveDays;
	}

	internal static String FormatRecordLine(LocalMoment moment)
	{
		// Fixed layout: "U:", the zone name, the abbreviation between the << and <<>> markers, the
		// offset as a duration, then "~" and the offset text.
		return $"U:{moment.ZoneName}<<{moment.ZoneAbbreviation}<<>>{DateTimeHelpers.FormatDuration(moment.Offset, false, false, false, " ", Flags8.Days | Flags8.Hours | Flags8.Minutes, false)}~{moment.OffsetText}";
	}

	internal static String GetKindLabel(EntryCategory category)
	{
		// These literals are written inline rather than taken from Labels, so editing a Labels
		// constant does not change this output. Unlisted categories hit the default arm.
		return category switch
		{
			EntryCategory.Critical => "Critical",
			EntryCategory.Zero => "Zero",
			EntryCategory.Mixed => "Mixed",
			EntryCategory.Minimum => "Minimum",
			EntryCategory.Maximum => "Maximum",
			EntryCategory.Positive => "Positive",
			EntryCategory.Negative => "Negative",
			EntryCategory.Threat => "Threat",
			_ => ""
		};
	}

	internal static String DescribeEntityTraits(DiaryEntry entry)
	{
		// Each of the three lists is joined with ", ", lowercased and preceded by the category
		// description. StripLineBreaks then removes any \r\n in the names or lists.
		return StripLineBreaks(
			$"{entry.Name}{entry.ZodiacSign.Name}" +
			$"{EnumAttributes.GetDescription(entry.Category, null)}{StringJoiner.Join<String>(entry.ZodiacSign.Strengths, ", ", null).ToLower()}" +
			$"{EnumAttributes.GetDescription(entry.Category, null)}{StringJoiner.Join<String>(entry.ZodiacSign.Weaknesses, ", ", null).ToLower()}" +
			$"{EnumAttributes.GetDescription(entry.Category, null)}{StringJoiner.Join<String>(entry.ZodiacSign.Traits, ", ", null).ToLower()}.");
	}

	/// <summary>
	/// Only the names tell these constants apart: several hold the same character, so comparing
	/// strings cannot show which constant was used.
	/// </summary>
	internal static class Symbols
	{
		internal const String YinYangSymbol = "☯";
		internal const String CrossMarkSymbol = "✖";
		internal const String DownTriangleSymbol = "▼";
		internal const String UpTriangleSymbol = "▲";
		internal const String HeavyCrossSymbol = "✖";
		internal const String DownArrowSymbol = "↓";
		internal const String DownArrowAltSymbol = "↓";
		internal const String UpArrowSymbol = "↑";
		internal const String UpArrowAltSymbol = "↑";
		internal const String UpArrowThirdSymbol = "↑";
		internal const String DownArrowThirdSymbol = "↓";
		internal const String SouthEastArrowSymbol = "⬊";
		internal const String NorthEastArrowSymbol = "⬈";
		internal const String PlusSymbol = "➕";
		internal const String ArcUpSymbol = "◠";
		internal const String MinusSymbol = "➖";
		internal const String ArcDownSymbol = "◡";
		internal const String HeartSymbol = "♥";
		internal const String DoubleExclamationSymbol = "‼";
	}

	/// <summary>
	/// DescribeWindow passes four of these as the state text shown after the cycle name.
	/// </summary>
	internal static class Labels
	{
		internal const String CriticalLabel = "Critical";
		internal const String ZeroLabel = "Zero";
		internal const String MixedLabel = "Mixed";
		internal const String MinimumLabel = "Minimum";
		internal const String MaximumLabel = "Maximum";
		internal const String PositiveLabel = "Positive";
		internal const String NegativeLabel = "Negative";
		internal const String AscendingLabel = "Ascending";
		internal const String DescendingLabel = "Descending";
		internal const String RisingLabel = "Rising";
		internal const String FallingLabel = "Falling";
		internal const String ThreatLabel = "Threat";
		internal const String ActivityLabel = "Activity";
		internal const String CoincidenceLabel = "Coincidence";
	}
}
