/*
 * Rebuilds the session's Cartesian chart model while holding a chart lock. It reuses or creates
 * one series per value series, grouped by owning entry, and makes sure the X and Y axes exist. It
 * also builds shaded sections for elapsed time and for page ranges, then stores the model back on
 * the session. Line charts keep their existing series and show up to 100 owner groups, while
 * column charts clear their series and show only the first group. Cursor and margin are reapplied
 * after the lock is released, and a view-changed handler passes the chart on to overlay updating.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SkiaSharp;
using LiveChartsCore;
using LiveChartsCore.Measure;
using LiveChartsCore.SkiaSharpView;
using LiveChartsCore.SkiaSharpView.Drawing.Geometries;
using LiveChartsCore.SkiaSharpView.Painting;
using LiveChartsCore.SkiaSharpView.Painting.Effects;
using LiveChartsCore.Kernel.Sketches;

internal abstract partial class ChartExporter : HostedControlView<ChartView2>, IAxisPresenter, IChartHoverHandler
{

    protected override void RefreshData()
    {
        // All reads and writes of the model happen inside this scope. ApplyCursorAndMargin runs
        // only after the scope has been disposed.
        using (ChartLockHelper.EnterScope())
        {
            // Chart Data

            ChartSeriesHelper.BeginUpdate();

            // With no session model, a fresh model starts with empty axis arrays, so the
            // axis-creation branches below run on this first refresh.
            CartesianChartModel model = Session.ChartModel ?? new CartesianChartModel(null);
            ObservableList<ISeries> seriesList = Session.ChartModel?.Series ?? new ObservableList<ISeries>();
            // Column charts rebuild their series on every refresh. Line charts keep theirs, so
            // existing series can be paired and only relabelled and repainted.
            if (!IsLineChart && seriesList.Count > 0)
            {
                seriesList.Clear();
            }

            // Pairs are grouped by the owning entry. The Take limit is counted in groups, not
            // series: up to 100 owners for line charts and only one for column charts.
            IGrouping<DiaryEntry, (ValueSeries, ISeries)>[] groups = CartesianChartModel
                .MapSeries(Session.ChartModel?.Series, Session, SeriesSource)
                .GroupBy(pair => pair.Item1.Owner)
                .Take(IsLineChart ? 100 : 1)
                .ToArray();

            foreach (IGrouping<DiaryEntry, (ValueSeries, ISeries)> group in groups)
            {
                DiaryEntry entry = group.Key;
                int entryIndex = Session.GetEntryIndex(entry);
                // The dash effect is worked out once per owner group, so every series of the same
                // entry shares it.
                DashEffect dashEffect = FindDashEffect(entry, entryIndex, group);
                float thickness = Session.Config.LineThickness;
                bool withOwner = Session.LabelWithOwner;

                foreach ((ValueSeries valueSeries, ISeries existing) in group)
                {
                    // A series that already exists keeps its values. Only its name and paints are
                    // refreshed, and the paint call gets true here and false for new series.
                    if (existing != null)
                    {
                        existing.Name = valueSeries.Label(Session.LabelByItem, withOwner);
                        ApplySeriesPaints(existing, valueSeries.Descriptor, dashEffect, thickness, true);
                        continue;
                    }

                    ISeries created;
                    if (IsLineChart)
                    {
                        // The data label shows the current value of a PageValue point, using the
                        // configured decimal places, and an empty string for any other model.
                        // ClipMode.None leaves line geometry undrawn-clipped at the plot edges.
                        var lineSeries = new LineSeriesView<DateTimePoint, LabelGeometryType, LabelGeometry>
                        {
                            LineSmoothness = 0.75,
                            Values = valueSeries.Points,
                            Tag = valueSeries,
                            ScalesXAt = 0,
                            ScalesYAt = 0,
                            Name = valueSeries.Label(Session.LabelByItem, withOwner),
                            DataLabelsFormatter = point => point.Model?.Data is PageValue value
                                ? TextFormatter.FormatValue(value.CurrentValue, AppSettings2.AppSettings.ViewsValueDecimalPlaces, "", false, false)
                                : "",
                            ClippingMode = ClipMode.None
                        };

                        SKColor color = ColorExtensions.ToSkColor(valueSeries.Descriptor.Color);
                        // The point-marker stroke is three times the line thickness, so a
                        // thickness of 2 gives a 6-pixel stroke.
                        var strokePaint = new ColorPaint(color, thickness * 3f);
                        lineSeries.GeometryStroke = strokePaint;
                        var fillPaint = new ColorPaint(color);
                        lineSeries.GeometryFill = fillPaint;
                        // Paint transitions are only set up while the view is active, so an
                        // inactive view gets paints without animation.
                        if (IsActive)
                        {
                            strokePaint.SetTransition(AnimationTypes.DefaultAnimation, Strings.Lookup(""));
                            fillPaint.SetTransition(AnimationTypes.DefaultAnimation, Strings.Lookup(""));
                        }
                        created = lineSeries;
                    }
                    else
                    {
                        // IgnoresBarPosition keeps bars from several series at the same x from
                        // being shifted side by side. The corners are rounded by 3, and the
                        // padding is 1 or 0 depending on the series-space setting.
                        var columnSeries = new ColumnSeries<DateTimePoint, RoundedRectangleGeometry, LabelGeometry>
                        {
                            Values = valueSeries.Points,
                            Tag = valueSeries,
                            ScalesXAt = 0,
                            ScalesYAt = 0,
                            IgnoresBarPosition = true,
                            Name = valueSeries.Label(Session.LabelByItem, withOwner),
                            DataLabelsFormatter = point => point.Model?.Data is PageValue value
                                ? TextFormatter.FormatValue(value.CurrentValue, AppSettings2.AppSettings.ViewsValueDecimalPlaces, "", false, false)
                                : "",
                            ClippingMode = ClipMode.X,
                            MaxBarWidth = 100d,
                            Rx = 3d,
                            Ry = 3d,
                            Padding = AppSettings2.AppSettings.ViewsChartSeriesSpace ? 1d : 0d
                        };
                        created = columnSeries;
                    }

                    // Paints are applied after construction, so new series go through the same
                    // paint path as reused ones.
                    ApplySeriesPaints(created, valueSeries.Descriptor, dashEffect, thickness, false);

                    // The pattern match picks the Register overload for the concrete series type.
                    // A series of any other type is added without being registered.
                    if (created is LineSeriesView<DateTimePoint, LabelGeometryType, LabelGeometry> createdLine)
                    {
                        ChartSeriesHelper.Register(createdLine);
                    }
                    else if (created is ColumnSeries<DateTimePoint, RoundedRectangleGeometry, LabelGeometry> createdColumn)
                    {
                        ChartSeriesHelper.Register(createdColumn);
                    }

                    // Only newly created series are appended, because reused ones are already in
                    // the list.
                    seriesList.Add(created);
                }
            }

            // The list is assigned back even when it is the same object, which covers the case
            // where a new model was created above.
            model.Series = seriesList;

            // Axes are created only when none exist. Later refreshes just adjust the existing
            // axes.
            if (model.XAxes.Length == 0)
            {
                var timeAxis = new DateTimeAxis(Session.TimeUnit, date => MarketFormatting.FormatDate(date, DateFormat));
                // This second time axis sits at the End position with every paint null and
                // transparent labels, so it shares the time unit but draws nothing visible.
                var topAxis = new DateTimeAxis(Session.TimeUnit, date => "")
                {
                    DrawTicksPath = false,
                    CrosshairPaint = null,
                    CrosshairLabelsPaint = null,
                    TicksPaint = null,
                    LabelsPaint = new SolidColorPaint(SKColors.Transparent),
                    NamePaint = null,
                    SeparatorsPaint = null,
                    ShowSeparatorLines = false,
                    SubseparatorsCount = 0,
                    SubseparatorsPaint = null,
                    SubticksPaint = null,
                    ZeroPaint = null,
                    CrosshairLabelsBackground = null,
                    Position = AxisPosition.End,
                    Labels = new List<string>()
                };
                model.XAxes = new Axis[] { timeAxis, topAxis };
            }
            else
            {
                foreach (Axis axis in model.XAxes)
                {
                    if (!IsLineChart)
                    {
                        // Column charts make each bar one time unit wide. For a one-day unit, both
                        // UnitWidth and MinStep become 864,000,000,000 ticks.
                        axis.UnitWidth = axis.MinStep = Session.TimeUnit.Ticks;
                    }
                }
                // The crosshair is cleared on every axis unless the configuration asks to keep it.
                if (!Session.Config.KeepCrosshair)
                {
                    EnumerableExtensions2.ForEach(model.XAxes, axis => axis.ClearCrosshair(ChartCore));
                }
            }

            if (model.YAxes.Length == 0)
            {
                // The default value axis spans -100 to 100 and draws a gray zero line.
                var valueAxis = new Axis
                {
                    ZeroPaint = new SolidColorPaint(SKColors.Gray, 1f),
                    MinLimit = -100d,
                    MaxLimit = 100d,
                    Labeler = value => TextFormatter.FormatValue(value, AppSettings2.AppSettings.ViewsValueDecimalPlaces, null, false, false)
                };
                model.YAxes = new Axis[] { valueAxis };
            }
            else if (!Session.Config.KeepCrosshair)
            {
                EnumerableExtensions2.ForEach(model.YAxes, axis => axis.ClearCrosshair(ChartCore));
            }

            var sections = new List<RectangularSection>();
            // The elapsed-time band runs from the range start to now, and it is only added when
            // now falls inside the range. ShowSections controls whether it is visible, not whether
            // it is added.
            if (Session.Range.Contains(DateTime.UtcNow))
            {
                var elapsedSection = new RectangularSection
                {
                    Xi = Session.Range.Start.Ticks,
                    Xj = DateTime.UtcNow.Ticks,
                    Fill = new SolidColorPaint { Color = SKColors.Black.WithAlpha(15) },
                    Label = Strings.Lookup(""),
                    LabelPaint = new SolidColorPaint
                    {
                        Color = SKColors.Black.WithAlpha(45),
                        FontFamily = SKTypeface.Default?.FamilyName
                    },
                    LabelSize = 50d,
                    IsVisible = Session.Config.ShowSections
                };
                sections.Add(elapsedSection);
            }

            if (Session.Config.ShowPageSections)
            {
                var pageSets = new List<PageSet>();
                ChartAxisState axisState = Session.AxisState;
                // Sources are cached on the axis state and loaded only when the cache is null.
                // Later refreshes reuse them.
                SourceCollection[] sources = axisState.CachedSources;
                if (sources == null)
                {
                    sources = axisState.CachedSources = Session.LoadSources(null, null, true);
                }

                // The source limit matches the series group limit. Gathering stops at 12 page sets
                // in total and sets SectionOverflowFlag.
                foreach (SourceCollection source in sources.Take(IsLineChart ? 100 : 1))
                {
                    foreach (PageSet pageSet in source.Groups)
                    {
                        pageSets.Add(pageSet);
                        if (pageSets.Count >= 12)
                        {
                            SectionOverflowFlag = true;
                            break;
                        }
                    }
                    // The inner break only leaves the loop over groups, so this check is needed to
                    // stop the outer loop as well.
                    if (pageSets.Count >= 12)
                    {
                        break;
                    }
                }

                if (pageSets.Count > 0)
                {
                    // A band of 200 is split evenly between the page sets. For example, 4 sets
                    // give rows 50 high, and row 1 spans 50 to 100 before both edges go through
                    // DistanceFromHundred.
                    double rowHeight = 200d / pageSets.Count;
                    int row = 0;
                    foreach (PageSet pageSet in pageSets)
                    {
                        Activity activity = pageSet.Owner;
                        foreach (PageItem item in pageSet)
                        {
                            DateTimeRange page = item.Page;
                            var pageSection = new RectangularSection
                            {
                                Xi = page.Start.Ticks,
                                Xj = page.End.Ticks,
                                Yi = DistanceFromHundred(rowHeight * row),
                                Yj = DistanceFromHundred(rowHeight * (row + 1)),
                                Fill = activity.BackgroundPaint.GetValue(),
                                ZIndex = 0,
                                Label = Session.LabelByItem ? pageSet.Label : activity.Title,
                                LabelPaint = ExpiringCache<SolidColorPaint>.ReadValue(activity.BoldTextPaint),
                                Tag = item
                            };
                            sections.Add(pageSection);
                        }
                        // The row advances once per page set, not per item, so all items of a set
                        // share one horizontal band.
                        row++;
                    }
                }
            }

            // Sections are replaced as a whole on every refresh, so pages that have been removed
            // disappear.
            model.XSections = sections.ToArray();
            // Storing the model back makes a newly created model the session's model for the next
            // refresh.
            Session.ChartModel = model;
        }

        ApplyCursorAndMargin(true);
    }

    private void HandleChartViewChanged(IChartView c)
    {
        // The cast yields null when the view is not a Cartesian chart view, and that null is
        // passed straight on to UpdateOverlays.
        UpdateOverlays(c as ICartesianChartView);
    }
}
