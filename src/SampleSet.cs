/*
 * Holds the page values sampled on one date, with their activities, time window and owning diary
 * entry, and derives averages, trends and ranks from them. Filters take an optional Level4, where
 * null selects every sample.
 */
using System;
using System.Collections.Generic;
using System.Linq;

internal class SampleSet(DateTime date, PageValue[] samples, Activity[] sources, LocalMoment window, DiaryEntry owner) {
  /// <summary>
  /// Cache for Levels, filled on first read.
  /// </summary>
  private Level4[] levels;

  internal DateTime Date { get; } = date;

  internal PageValue[] Samples { get; } = samples;

  internal Activity[] Sources { get; } = sources;

  /// <summary>
  /// LINQ Average throws on an empty sequence, so Summary needs at least one sample.
  /// </summary>
  internal string Summary => TextFormatter.FormatAverage(Samples.Average(c => c.CurrentValue), Samples.Select(c => c.Page), Owner);

  internal LocalMoment Window { get; } = window;

  internal DiaryEntry Owner { get; } = owner;

  internal Level4[] Levels => levels ??= Samples.Select(c => c.Page.Kind).Distinct().ToArray();

  internal double AverageFor(Level4? level) {
    (int count, double sum) = EnumerableExtensions2.SumWithCount<PageValue, double>(
      Samples.Where(p => !level.HasValue || p.Page.Kind == level.Value),
      p => p.CurrentValue
    );
    // An empty selection averages to 0 instead of dividing by zero.
    return count <= 0 ? 0d : sum / count;
  }

  internal KeyGlyph Trend(Level4? level) {
    var (count, (current, target)) = EnumerableExtensions2.AggregateWithCount<PageValue, (double, double)>(
      Samples.Where(p => !level.HasValue || p.Page.Kind == level.Value),
      (0d, 0d),
      (p, total) => (total.Item1 + p.CurrentValue, total.Item2 + p.TargetValue)
    );
    if (count <= 0) return KeyGlyph.None;
    // Compares mean current with mean target: currents 10 and 20 against targets 12 and 12 give 15
    // > 12, so Down; equal means give Up.
    return !(current / count > target / count) ? KeyGlyph.Up : KeyGlyph.Down;
  }

  internal IEnumerable<PageValue> SamplesFor(Level4 level) => Samples.Where(c => c.Page.Kind == level);

  internal WorkState Rank(PageValue value) {
    (PageValue low, PageValue high) = EnumerableExtensions2.MinMaxBy<PageValue, double>(Samples, e => e.CurrentValue, null, null);
    // Low is tested first, so when every sample has the same value the rank is Low.
    if (value.CurrentValue == low.CurrentValue) return WorkState.Low;
    if (value.CurrentValue == high.CurrentValue) return WorkState.High;
    return WorkState.Middle;
  }
}
