/*
 * Pairs a diary entry with a time range; equality matches entry Id2, where two null entries match,
 * and the range.
 */
using System;

public class ScopeStamp(DiaryEntry scope, DateTimeRange stamp) : IEquatable<ScopeStamp> {
  public DiaryEntry Scope { get; } = scope;

  public DateTimeRange Stamp { get; } = stamp;

  public DateTime Date => Stamp.Start;

  public bool Equals(ScopeStamp other) =>
    other != null &&
    Scope?.Id2 == other.Scope?.Id2 &&
    DateTimeRange.AreEqual(Stamp, other.Stamp)
  ;
}
