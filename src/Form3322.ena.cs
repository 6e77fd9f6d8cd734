/*
 * Builds the paints and dash patterns that chart series are drawn with, and routes pointer and
 * hover events to tooltips, selection and navigation. ApplySeriesPaints and FindDashEffect set up
 * each series' fill, stroke and dash. The hover handlers later retint those same ColorPaint
 * objects and raise or restore the series Z index. OnPointerPressed stores the right-click sender
 * and args, and HandleRightClickPoint requires them before it raises a selection. OnRunAction
 * either toggles section visibility or reapplies the cursor, style and margin.
 */
using System;
using System.Linq;

internal abstract partial class ChartExporter : HostedControlView<ChartView2>, IAxisPresenter, IChartHoverHandler
{
    /// <summary>
    /// Only line and column series get paints; any other series type leaves both paints null and
    /// unchanged. When paints are frozen and skipWhenFrozen is true, the method returns early so
    /// the existing paints stay.
    /// </summary>
    protected void ApplySeriesPaints(LiveChartsCore.ISeries series, Cycle2 cycle, LiveChartsCore.SkiaSharpView.Painting.Effects.DashEffect dashEffect, float strokeWidth, bool skipWhenFrozen)
    {
        if (paintsFrozen && skipWhenFrozen)
        {
            return;
        }
        SkiaSharp.SKColor color = ColorExtensions.ToSkColor(cycle.Color);
        LiveChartsCore.SkiaSharpView.Painting.SkiaPaint fillPaint = null;
        LiveChartsCore.SkiaSharpView.Painting.SkiaPaint strokePaint = null;
        if (series is LineSeriesView<DateTimePoint, LabelGeometryType, LiveChartsCore.SkiaSharpView.Drawing.Geometries.LabelGeometry> lineSeries)
        {
            // An alpha of 25 out of 255 (about 10%) is used when area fill is on, otherwise the
            // fill is fully transparent. The same level is restored by OnHoverStarted when a hover
            // ends.
            lineSeries.Fill = fillPaint = new ColorPaint(color.WithAlpha(Session.Config.FillArea ? (byte)25 : (byte)0));
            var stroke = new ColorPaint(color, strokeWidth);
            stroke.PathEffect = dashEffect;
            stroke.StrokeCap = SkiaSharp.SKStrokeCap.Round;
            lineSeries.Stroke = strokePaint = stroke;
        }
        else if (series is LiveChartsCore.SkiaSharpView.ColumnSeries<DateTimePoint, LiveChartsCore.SkiaSharpView.Drawing.Geometries.RoundedRectangleGeometry, LiveChartsCore.SkiaSharpView.Drawing.Geometries.LabelGeometry> columnSeries)
        {
            // Columns take the cycle's gradient, and strokePaint is still null here, so the column
            // stroke is set to null.
            columnSeries.Fill = fillPaint = cycle.LightGradientPaint.GetValue();
            columnSeries.Stroke = strokePaint;
        }
        // Transitions are attached only while the view is active, so paint changes on an inactive
        // view are not animated.
        if (IsActive)
        {
            (fillPaint as ColorPaint)?.SetTransition(AnimationTypes.DefaultAnimation, Strings.Lookup(""));
            (strokePaint as ColorPaint)?.SetTransition(AnimationTypes.DefaultAnimation, Strings.Lookup(""));
        }
    }

    /// <summary>
    /// Reuses the first dash effect found on the stroke of a line-style series in seriesPairs.
    /// Non-matching pairs yield default, which is (false, null). A new pattern is built only when
    /// nothing is found.
    /// </summary>
    protected LiveChartsCore.SkiaSharpView.Painting.Effects.DashEffect FindDashEffect(DiaryEntry entry, int index, System.Collections.Generic.IEnumerable<(ValueSeries, LiveChartsCore.ISeries)> seriesPairs)
    {
        LiveChartsCore.SkiaSharpView.Painting.Effects.DashEffect effect = null;
        effect = CoreUtilities.TrySelect(seriesPairs, pair =>
        {
            if (pair.Item2 is LiveChartsCore.StrokeAndFillCartesianSeries<DateTimePoint, LabelGeometryType, LiveChartsCore.SkiaSharpView.Drawing.Geometries.LabelGeometry> lineSeries
                    && lineSeries.Stroke is LiveChartsCore.SkiaSharpView.Painting.SolidColorPaint stroke && stroke.PathEffect is LiveChartsCore.SkiaSharpView.Painting.Effects.DashEffect dash)
            {
                return (true, dash);
            }
            else
            {
                return ((bool, LiveChartsCore.SkiaSharpView.Painting.Effects.DashEffect))default;
            }
        }).FirstOrDefault();
        if (effect == null)
        {
            // Integer division shapes the pattern. With LineThickness 2: index 0 gives dash 2, gap
            // 0, a solid line. Index 1 gives dash 2, gap 5. Index 3 gives dash 3*2 + 1*(3+1) = 10
            // and gap 3*2*2 + 1 = 13.
            float dashLength = MathUtil.Clamp(index, 1, int.MaxValue) * Session.Config.LineThickness + (index / 2) * (index + (index / 2));
            float gapLength = index * Session.Config.LineThickness * 2 + (index == 0 ? 0 : 1);
            effect = new LiveChartsCore.SkiaSharpView.Painting.Effects.DashEffect([dashLength, gapLength], 0);
        }
        return effect;
    }

    /// <summary>
    /// A right press only records sender and args for HandleRightClickPoint and leaves the event
    /// unhandled. Any other press clears that record, marks the event handled and shows help. The
    /// side buttons then move the navigator one step back or forward.
    /// </summary>
    private void OnPointerPressed(object sender, Avalonia.Input.PointerPressedEventArgs args)
    {
        var pointer = args.GetCurrentPoint(sender as Avalonia.Visual);
        if (pointer.Properties.IsRightButtonPressed)
        {
            rightClickSender = sender;
            rightClickArgs = args;
            return;
        }
        rightClickSender = null;
        rightClickArgs = null;
        args.Handled = true;
        ShowHelp();
        if (pointer.Properties.IsXButton1Pressed) Session.Navigator.Move(KeyGlyph.Back, 1);
        else if (pointer.Properties.IsXButton2Pressed) Session.Navigator.Move(KeyGlyph.Forward, 1);
    }

    /// <summary>
    /// Acts only when the first point's entity is a DateTimePoint. The chart must be the one that
    /// recorded the right press, and the stored args must still report the right button down.
    /// </summary>
    private void HandleRightClickPoint(LiveChartsCore.Kernel.Sketches.IChartView chartView, System.Collections.Generic.IEnumerable<LiveChartsCore.Kernel.ChartPoint> points)
    {
        var point = points?.FirstOrDefault();
        if (point?.Context.Entity is not DateTimePoint entity) return;
        if (chartView != rightClickSender || rightClickArgs == null || !rightClickArgs.GetCurrentPoint(chartView as Avalonia.Visual).SetAndReturn(out var pointer).Properties.IsRightButtonPressed)
            return;
        TipsHost.RefreshTips(true);
        if (!SeriesHelper.TryGetValueSeries(point.Context.Series, out var valueSeries))
            return;
        // The pointer position is converted from chart coordinates to screen coordinates, and the
        // tooltip is placed 15 pixels right of and below it.
        RaiseSelectionChanged(new ItemTarget(CreateChartTooltip(entity, valueSeries), ResolutionHelpers.ToIntPoint(Avalonia.VisualExtensions.PointToScreen((Avalonia.Visual)chart, pointer.Position)).Offset(15, 15)));
    }

    /// <summary>
    /// The cell pairs the series with the point's Data and its Value, which is the point's time.
    /// </summary>
    protected MeasurementCell CreateChartTooltip(DateTimePoint point, ValueSeries series) => new MeasurementCell(series, point.Data, point.Value);

    /// <summary>
    /// Runs only while a notification is pending, and clears the flag each time. The counter check
    /// lets the alert show at counts 0 and 1, so at most twice.
    /// </summary>
    private void ShowStatusNotification()
    {
        if (!notificationPending || notificationCount > 1)
            return;
        notificationPending = false;
        notificationCount++;
        System.Drawing.Point location;
        // The alert is centred on the main form's bounds.
        BoundsRect<int> bounds = PointConverter.FromRectangle(((System.Windows.Forms.Control)MainForm.Instance).Bounds);
        location = PointConverter.ToDrawingPoint(bounds.Center);
        GlobalSettings.Current.ShowAlert(new ContentItem(Strings.Lookup(""), $"{Strings.Lookup("")}{12}{Strings.Lookup("")}",
        (System.Drawing.Image)AlertStyle.InfoIcon), new Placement(location, System.Drawing.ContentAlignment.MiddleCenter));
    }

    /// <summary>
    /// Ignores points unless the tag is a ValueSeries, the model is a DateTimePoint and the visual
    /// is a label marker or a rounded rectangle. hoveredPoint is set at once, while the details are
    /// deferred to the UI scheduler.
    /// </summary>
    void IChartHoverHandler.OnHover<T0, T1, T2>(LiveChartsCore.ISeries series, object tag, LiveChartsCore.Kernel.ChartPoint<T0, T1, T2> point, ChartHost2<int> host)
    {
        if (!(tag is ValueSeries valueSeries && point.Model is DateTimePoint model && (point.Visual is LabelGeometryType || point.Visual is LiveChartsCore.SkiaSharpView.Drawing.Geometries.RoundedRectangleGeometry)))
            return;
        hoveredPoint = model;
        ((IScheduler)ThemePresets.UiScheduler).Schedule(() => ShowPointDetails(model, valueSeries, host), null);
    }

    /// <summary>
    /// Auto-navigation controls are disabled and the value is set to the series owner and the
    /// hovered time. This happens even when tooltips are off; only the value tip depends on
    /// ShowTooltips.
    /// </summary>
    private void ShowPointDetails(DateTimePoint point, ValueSeries series, ChartHost2<int> host)
    {
        MainForm.Instance.DisableAutoNavControls();
        DateTime time = point.Value;
        SetValue(new ScopeStamp(series.Owner, DateTimeRange.FromPoint(time)));
        if (!Session.Config.ShowTooltips) return;
        // The tip covers the range the series descriptor returns for this time and the owner's
        // date.
        TipsHost.ShowValueTip(series.Descriptor.GetRange(time, series.Owner.Date), time, series.Owner, host, Session.Config.ValueFormat, Slot.Right, FlagSet.PointDetails, Session.TipOwner, !Session.IsCompact);
    }

    /// <summary>
    /// Undoes ShowPointDetails: it clears the hovered point, refreshes tips with false and
    /// re-enables auto-navigation controls.
    /// </summary>
    void IChartHoverHandler.OnPointHovered<T0, T1, T2>(LiveChartsCore.ISeries series, object tag, LiveChartsCore.Kernel.ChartPoint<T0, T1, T2> point)
    {
        hoveredPoint = null;
        TipsHost.RefreshTips(false);
        MainForm.Instance.EnableAutoNavControls();
    }

    /// <summary>
    /// Only label-geometry markers react. Marker tinting applies only when the legend position is
    /// None.
    /// </summary>
    void IChartHoverHandler.OnHoverEnded(object visual, LiveChartsCore.ISeries series, bool hovered)
    {
        if (visual is not LabelGeometryType geometry)
            return;
        using (ChartLockHelper.EnterScope())
        {
            bool colorMarkers = Session.Config.LegendPosition == Month2.None;
            switch (hovered)
            {
                case true:
                    {
                        // On hover the marker takes the looked-up SVG path. When markers are
                        // tinted, its fill and stroke take the series colour, and it is scaled by
                        // LabelOffset with a bounce if active.
                        geometry.SVGPath = Strings.Lookup("");
                        if (colorMarkers)
                        {
                            switch (series)
                            {
                                case LineSeriesView<DateTimePoint, LabelGeometryType, LiveChartsCore.SkiaSharpView.Drawing.Geometries.LabelGeometry> lineSeries when SeriesHelper.TryGetValueSeries(lineSeries, out var valueSeries):
                                    var color = ColorExtensions.ToSkColor(valueSeries.Descriptor.Color);
                                    if (lineSeries.GeometryFill is ColorPaint fill)
                                        fill.TintColor = color;
                                    if (lineSeries.GeometryStroke is ColorPaint stroke)
                                        stroke.TintColor = color;
                                    break;
                            }
                        }

                        geometry.ScaleTransform = LabelOffset;
                        if (IsActive) geometry.SetTransition(BounceAnimation);
                        break;
                    }
                default:
                    {
                        // When not hovered, the marker returns to the series' own SVG path, or the
                        // looked-up fallback when the series or its path is null.
                        geometry.SVGPath = series?.GeometrySvg ?? Strings.Lookup("");
                        if (colorMarkers)
                        {
                            switch (series)
                            {
                                case LineSeriesView<DateTimePoint, LabelGeometryType, LiveChartsCore.SkiaSharpView.Drawing.Geometries.LabelGeometry> lineSeries:
                                    if (lineSeries.GeometryFill is ColorPaint fill)
                                        fill.TintColor = SkiaSharp.SKColors.Transparent;
                                    if (lineSeries.GeometryStroke is ColorPaint stroke)
                                        stroke.TintColor = SkiaSharp.SKColors.Transparent;
                                    break;
                            }
                        }
                        // Setting a default animation and then completing the transition makes the
                        // scale snap back to 1 instead of animating.
                        geometry.ScaleTransform = new LiveChartsCore.Drawing.LvcPoint(1, 1);
                        ((LiveChartsCore.Drawing.Animatable)geometry).SetTransition(default(LiveChartsCore.Drawing.Animation));
                        ((LiveChartsCore.Drawing.Animatable)geometry).CompleteTransition();
                        break;
                    }
            }
        }
    }

    /// <summary>
    /// Acts only on cartesian series tagged with a ValueSeries. Raising the Z index to 100 draws
    /// the hovered series above the others, which sit at 10.
    /// </summary>
    void IChartHoverHandler.OnHoverStarted(LiveChartsCore.ISeries series, object tag, bool started)
    {
        if (series is not LiveChartsCore.Kernel.Sketches.ICartesianSeries cartesianSeries ||
            tag is not ValueSeries valueSeries)
            return;
        switch (started)
        {
            case true:
                if (Session.Config.ShowHighlights)
                {
                    switch (cartesianSeries)
                    {
                        case LineSeriesView<DateTimePoint, LabelGeometryType, LiveChartsCore.SkiaSharpView.Drawing.Geometries.LabelGeometry> lineSeries:
                            // The highlight tints the line fill with the series colour at 30%
                            // alpha, and only when highlights are enabled.
                            if (lineSeries.Fill is ColorPaint fill)
                                fill.TintColor = ColorExtensions.ToSkColorWithAlpha<ColorValue>(valueSeries.Descriptor.Color, 0.3f);
                            break;
                    }
                }
                cartesianSeries.ZIndex = 100; //異動線堆疊到最上
                break;
            default:
                switch (cartesianSeries)
                {
                    case LineSeriesView<DateTimePoint, LabelGeometryType, LiveChartsCore.SkiaSharpView.Drawing.Geometries.LabelGeometry> lineSeries:
                        // The fill goes back to the 10% level, matching ApplySeriesPaints, or to
                        // transparent when area fill is off.
                        if (lineSeries.Fill is ColorPaint fill)
                            fill.TintColor = Session.Config.FillArea ? ColorExtensions.ToSkColorWithAlpha<ColorValue>(valueSeries.Descriptor.Color, 0.1f) : SkiaSharp.SKColors.Transparent;
                        break;
                }
                cartesianSeries.ZIndex = 10; //還原Z Index
                break;
        }
    }

    protected void OnPointerEntered(LiveChartsCore.Kernel.ChartPoint<DateTimePoint, LabelGeometryType, LiveChartsCore.SkiaSharpView.Drawing.Geometries.LabelGeometry> point)
    { }

    protected void OnPointerExited(LiveChartsCore.Kernel.ChartPoint<DateTimePoint, LiveChartsCore.SkiaSharpView.Drawing.Geometries.RoundedRectangleGeometry, LiveChartsCore.SkiaSharpView.Drawing.Geometries.LabelGeometry> point)
    { }

    /// <summary>
    /// One action string applies ShowSections to every secondary section and to each x section not
    /// tagged PageItem, then returns. Any other action, or a null chart model, reapplies the
    /// cursor, style and margin.
    /// </summary>
    protected override void OnRunAction(string action)
    {
        if (Session.ChartModel != null && action == Strings.Lookup(""))
        {
            bool visible = Session.Config.ShowSections;
            foreach (var section in Session.ChartModel.XSections)
                if (!(section.Tag is PageItem))
                    section.IsVisible = visible;
            foreach (var section in Session.ChartModel.SecondarySections)
                section.IsVisible = visible;

            return;
        }

        ApplyCursorAndMargin();
    }

    /// <summary>
    /// Picks a cross cursor when CrossCursor is on, applies the chart style and resets the draw
    /// margin to default. With notify set, it also goes through ShowStatusNotification's pending
    /// and count checks.
    /// </summary>
    protected void ApplyCursorAndMargin(bool notify = false)
    {
        chart.Cursor = Session.Config.CrossCursor ? new Avalonia.Input.Cursor(Avalonia.Input.StandardCursorType.Cross) : Avalonia.Input.Cursor.Default;
        ApplyChartStyle();
        chart.DrawMargin = default(LiveChartsCore.Measure.Margin);

        if (notify)
            ShowStatusNotification();
    }
}
