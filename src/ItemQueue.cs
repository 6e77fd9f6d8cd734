/*
 * A reminder history whose size limit comes from an application setting. Both entry methods build
 * a ReminderItem from their arguments and pass it, with the flag, to AddOrReplace.
 */
using System;

internal sealed class ItemQueue : NavigationHistoryBase<ReminderItem>
{
	protected override int ItemLimit => AppSettings2.AppSettings.aidj;

	public ItemQueue(ReminderItem item)
		: base(item)
	{
	}

	internal void AddEntry(DateTimeRange range, TimeSpan offset, ItemKind kind, ProcessPhase phase, bool y = false)
	{
		AddOrReplace(new ReminderItem(range, offset, kind, phase), y);
	}

	internal void Record(DateTimeRange range, TimeSpan offset, ItemKind kind, ProcessPhase phase, bool y = false) => AddEntry(range, offset, kind, phase, y);
}
