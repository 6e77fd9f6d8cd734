using System;

internal sealed class ItemQueue : cdq<ReminderItem>
{
	protected override int ItemLimit => AppSettings2.AppSettings.aidj;

	public ItemQueue(ReminderItem item)
		: base(item)
	{
	}

	internal void AddEntry(DateTimeRange range, TimeSpan offset, ItemKind kind, ProcessPhase phase, bool y = false)
	{
		afcm(new ReminderItem(range, offset, kind, phase), y);
	}

	internal void Record(DateTimeRange range, TimeSpan offset, ItemKind kind, ProcessPhase phase, bool y = false) => AddEntry(range, offset, kind, phase, y);
}
