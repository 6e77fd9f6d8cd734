/*
 * Holds one diary entry's activity occurrences, yielding the activities whose occurrence contains
 * a given time and one page set per activity.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

class SourceCollection(DiaryEntry p) : Collection<ActivityOccurrence> {
  internal DiaryEntry Scope { get; } = p;

  internal IEnumerable<Activity> SourcesAt(DateTime X) => CoreUtilities.TrySelect<ActivityOccurrence, Activity>(this, z => (z.Occurrence.Contains(X), z.Activity));

  internal IEnumerable<PageSet> Groups => CoreUtilities.SelectWithState(
    this.GroupBy(z => z.Activity),
    (B, c) => new PageSet(c, B.Key, [.. B.Select(X => X.Occurrence)]),
    Scope
  );
}
