/*
 * Pairs a page with a numeric band and flags, all fixed at construction, and exposes the band's
 * bounds to range interfaces as Start and End. When the On flag is set, the band is shown as the
 * two ranges outside it, capped at -100 and 100, instead of as the band itself.
 */
using System;
using System.Runtime.CompilerServices;

internal class PageBand : ModelBase, IBoundedRange<double>, IDoubleTuple<double>, ITuplePair<double, double>, ITuple, IKeyed3<double, double>, IElementList<double>, IArity, ISpanCounter<double>, ISearchable<double>, IRange<double>, IMovable<double>, IComposable, IRangeBand
{
    private readonly Cycle2 _page;
    private readonly Interval<double> _band;
    private readonly Toggle3 _flags;

    internal PageBand(Cycle2 page, Interval<double> band, int id, Toggle3 flags = default)
    {
        Id2 = id;
        _band = band;
        _page = page;
        _flags = flags;
    }

    protected override string EntityName => Strings.Lookup("");

    internal Cycle2 Page => _page;

    internal Interval<double> Band => _band;

    double IBoundedRange<double>.Start => Band.Min;

    double IBoundedRange<double>.End => Band.Max;

    /// <summary>
    /// With a band of [20, 60], NegativeRange is [-100, 20] and PositiveRange is [60, 100]. The
    /// band is not checked against either cap.
    /// </summary>
    internal Interval<double> NegativeRange => new Interval<double>(-100d, Band.Min);

    internal Interval<double> PositiveRange => new Interval<double>(Band.Max, 100d);

    internal Toggle3 Flags => _flags;

    /// <summary>
    /// Tests only the On bit, so other bits set in Flags do not change this result.
    /// </summary>
    public bool HasPositiveRange => (Flags & Toggle3.On) != 0;

    /// <summary>
    /// Starts with the page name, then shows either both outer ranges joined by "+" or the band
    /// alone.
    /// </summary>
    public override string ToString() => Page.Name + " " + (HasPositiveRange ? NegativeRange.Format(Strings.Lookup(""), null, Strings.Lookup(""), null, "[", "]") + "+" + PositiveRange.Format(Strings.Lookup(""), null, Strings.Lookup(""), null, "[", "]") : Band.Format(Strings.Lookup(""), null, Strings.Lookup(""), null, "[", "]"));
}
