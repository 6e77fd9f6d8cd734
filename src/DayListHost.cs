/*
 * Provides one shared factory that rejects strings by an ordinal prefix check and builds weekday
 * list items labelled with DayOfWeek names.
 */
using System;
using Infragistics.Win;

internal partial class DayListHost : TooltipHostForm
{
	[Serializable]
	private sealed class WeekdayItemFactory
	{
		public static readonly WeekdayItemFactory Instance;

		static WeekdayItemFactory()
		{
			Instance = new WeekdayItemFactory();
		}

		public WeekdayItemFactory()
		{
		}

		internal bool PassesFilter(string value)
		{
			return !value.StartsWith(Strings.Lookup(""), StringComparison.Ordinal);
		}

		internal ValueListItem CreateDayItem(int day)
		{
			// A day of 0 is labelled Sunday, and a number outside 0 to 6 is labelled with the bare
			// number.
			return new ValueListItem(day, ((DayOfWeek)day).ToString());
		}
	}
}
