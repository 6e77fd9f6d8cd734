/*
 * Computes numerology figures for a diary entry. Each instance property reads the entry's date or
 * text afresh and forwards it to a static method that can also be called directly. Date figures
 * reduce digit groups, or joined digit strings, with NumerologyCalculator2.ReduceNumber, and name
 * figures sum letter values through ReduceArraySum. Several results depend on application settings
 * read at call time, so changing a setting changes later results without rebuilding the
 * calculator.
 */
using System;

public class NumerologyCalculator
{
	private readonly DiaryEntry _entry;

	public NumerologyCalculator(DiaryEntry entry)
	{
		_entry = entry;
	}

	public int LifePathNumber
	{
		get
		{
			return CalculateLifePath(_entry.Date);
		}
	}

	/// <summary>
	/// Month, day and year are each reduced separately, then the three results are summed and
	/// reduced again.
	/// </summary>
	public static int CalculateLifePath(DateTime date)
	{
		return NumerologyCalculator2.ReduceNumber(NumerologyCalculator2.ReduceNumber(date.Month, true, 1, 9) + NumerologyCalculator2.ReduceNumber(date.Day, true, 1, 9) + NumerologyCalculator2.ReduceNumber(date.Year, true, 1, 9), true, 1, 9);
	}

	public int BirthNumber
	{
		get
		{
			return CalculateBirthNumber(_entry.Date);
		}
	}

	/// <summary>
	/// Day, month and year are joined as decimal text without padding, so day 11 with month 2 gives
	/// the same leading digits, 112, as day 1 with month 12.
	/// </summary>
	public static int CalculateBirthNumber(DateTime date)
	{
		return NumerologyCalculator2.ReduceNumber(MathUtil.StringToInt($"{date.Day}{date.Month}{date.Year}", 0, 10, false), true, 1, 9);
	}

	public int GetPersonalYear(DateTime current)
	{
		return CalculatePersonalYear(_entry.Date, current);
	}

	/// <summary>
	/// Uses the birth day and month with the current year, joined the same unpadded way, and
	/// reduces with the flag off, unlike the birth and life-path figures.
	/// </summary>
	public static int CalculatePersonalYear(DateTime birthDate, DateTime current)
	{
		return NumerologyCalculator2.ReduceNumber(MathUtil.StringToInt($"{birthDate.Day}{birthDate.Month}{current.Year}", 0, 10, false), false, 1, 9);
	}

	public int GetPersonalMonth(DateTime current)
	{
		return CalculatePersonalMonth(_entry.Date, current);
	}

	public static int CalculatePersonalMonth(DateTime birthDate, DateTime current)
	{
		// Takes the personal-year reduction, adds the current month number and reduces the sum
		// again.
		return NumerologyCalculator2.ReduceNumber(NumerologyCalculator2.ReduceNumber(MathUtil.StringToInt($"{birthDate.Day}{birthDate.Month}{current.Year}", 0, 10, false), false, 1, 9) + current.Month, false, 1, 9);
	}

	public int ExpressionNumber
	{
		get
		{
			// A setting of 0 reads the normalised title and any other value reads the name. The
			// personality figure uses the same switch.
			return CalculateExpression((AppSettings2.AppSettings.aiee == 0) ? _entry.NormalizedTitle : _entry.Name);
		}
	}

	/// <summary>
	/// The expression, soul and personality calculations run the same letter-value sum and differ
	/// only in the text their properties pass in.
	/// </summary>
	public static int CalculateExpression(string text)
	{
		return NumerologyCalculator2.ReduceArraySum(NumerologyCalculator2.LetterValues(text, AppSettings2.AppSettings.aied), AppSettings2.AppSettings.NumerologyUseMasterNumbers, 1, 10);
	}

	public int SoulNumber
	{
		get
		{
			// Always uses the vowels of the name, never the title, whatever the setting.
			return CalculateSoulUrge(LetterFilter.KeepVowels(_entry.Name));
		}
	}

	public static int CalculateSoulUrge(string text)
	{
		return NumerologyCalculator2.ReduceArraySum(NumerologyCalculator2.LetterValues(text, AppSettings2.AppSettings.aied), AppSettings2.AppSettings.NumerologyUseMasterNumbers, 1, 10);
	}

	public int PersonalityNumber
	{
		get
		{
			return CalculatePersonality((AppSettings2.AppSettings.aiee == 0) ? LetterFilter.KeepConsonants(_entry.NormalizedTitle) : LetterFilter.KeepConsonants(_entry.Name));
		}
	}

	public static int CalculatePersonality(string text)
	{
		return NumerologyCalculator2.ReduceArraySum(NumerologyCalculator2.LetterValues(text, AppSettings2.AppSettings.aied), AppSettings2.AppSettings.NumerologyUseMasterNumbers, 1, 10);
	}
}
