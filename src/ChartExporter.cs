internal abstract partial class ChartExporter : HostedControlView<ChartView2>, IAxisPresenter, IChartHoverHandler {
    /// <summary>
    /// Exposes the LiveCharts core chart behind chartControl; the pointer-move handlers reach the
    /// cartesian view through it to turn pixels into data values.
    /// </summary>
    protected LiveChartsCore.Chart ChartCore {
        get {
            return chartControl.CoreChart;
        }
    }

    /// <summary>
    /// Runs once per process before any ChartExporter is used, so the animations, label offset and
    /// save dialog are shared by every instance, and the GPU switch on the static LiveCharts
    /// settings affects every chart.
    /// </summary>
    static ChartExporter() {
        // Zoom steps are clamped to the range from MinStep to MaxStep by GetDefaultFormat.
        MinStep = DateTimeHelpers.Minute;
        MaxStep = DateTimeHelpers.Month;
        BounceAnimation = new LiveChartsCore.Drawing.Animation(LiveChartsCore.EasingFunctions.BounceOut, System.TimeSpan.FromMilliseconds(800L));
        PulseAnimation = new LiveChartsCore.Drawing.Animation(LiveChartsCore.EasingFunctions.BackInOut, 1000L, int.MaxValue);
        LabelOffset = new LiveChartsCore.Drawing.LvcPoint(5f, 5f);
        _saveDialog = ExportableView.CreateSaveDialog(Strings.Lookup(""), Strings.Lookup(""), Strings.Lookup(""));
        LiveChartsCore.LiveCharts.UseGPU = true;
    }

    /// <summary>
    /// Must be called once after chartControl and focusElement exist. Calling it again would
    /// subscribe every handler a second time.
    /// </summary>
    protected void InitializeChartEvents() {
        // Gives focusElement keyboard focus as soon as the pointer enters the chart.
        chartControl.PointerEntered += (object sender, Avalonia.Input.PointerEventArgs e) => {
            focusElement.Focus();
        };
        chartControl.UpdateStarted += HandleChartViewChanged;
        // Registered as a tunnel handler, so it runs before the chart's own wheel handling.
        // Delta.Y is truncated to int, so a delta of 0.5 becomes 0. The Control check reads the
        // Windows Forms global modifier state, not the Avalonia event's modifiers.
        chartControl.AddHandler<Avalonia.Input.PointerWheelEventArgs>(Avalonia.Input.InputElement.PointerWheelChangedEvent, (object sender, Avalonia.Input.PointerWheelEventArgs e) => {
            ZoomAt((int)e.Delta.Y, (System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Control) == System.Windows.Forms.Keys.Control);
        }, Avalonia.Interactivity.RoutingStrategies.Tunnel, false);
        // Shows a point tooltip only for a right-button press that the tunnel PointerPressed
        // handler below recorded for this same chart view. That handler runs first and stores
        // lastPressedSender and lastPressedArgs.
        chartControl.DataPointerDown += (LiveChartsCore.Kernel.Sketches.IChartView chartView, System.Collections.Generic.IEnumerable<LiveChartsCore.Kernel.ChartPoint> points) => {
            // Takes the first point reported. A null or empty sequence ends the handler.
            LiveChartsCore.Kernel.ChartPoint point = points != null ? System.Linq.Enumerable.FirstOrDefault(points) : null;
            if (point == null) {
                return;
            }
            DateTimePoint entity = point.Context.Entity as DateTimePoint;
            if (entity == null) {
                return;
            }
            Avalonia.Input.PointerPoint pressedPoint;
            // Re-reads the recorded press relative to this chart view. pressedPoint is assigned
            // only when that comparison is reached, and it is used below only when the right
            // button was pressed.
            if (!ReferenceEquals(chartView, lastPressedSender) || lastPressedArgs == null || !CoreUtilities.SetAndReturn(lastPressedArgs.GetCurrentPoint(chartView as Avalonia.Visual), out pressedPoint).Properties.IsRightButtonPressed) {
                return;
            }
            TipsHost.RefreshTips(true);
            ValueSeries valueSeries;
            if (!SeriesHelper.TryGetValueSeries(point.Context.Series, out valueSeries)) {
                return;
            }
            // Converts the press position to screen pixels and moves it 15 pixels right and 15
            // down, so the tooltip opens beside the pointer rather than under it.
            RaiseSelectionChanged(new ItemTarget(CreateChartTooltip(entity, valueSeries), ResolutionHelpers.ToIntPoint(Avalonia.VisualExtensions.PointToScreen(chartControl, pressedPoint.Position)).Offset(15, 15)));
        };
        chartControl.AddHandler<Avalonia.Input.PointerPressedEventArgs>(Avalonia.Input.InputElement.PointerPressedEvent, (object sender, Avalonia.Input.PointerPressedEventArgs args) => {
            Avalonia.Input.PointerPoint current = args.GetCurrentPoint(sender as Avalonia.Visual);
            // A right press is only recorded and left unhandled, so LiveCharts can still raise
            // DataPointerDown for it.
            if (current.Properties.IsRightButtonPressed) {
                lastPressedSender = sender;
                lastPressedArgs = args;
                return;
            }
            // Any other button clears the recorded right press. Marking the event handled keeps
            // bubbling handlers that skip handled events from seeing it.
            lastPressedSender = null;
            lastPressedArgs = null;
            args.Handled = true;
            ShowHelp();
            // Mouse side buttons move the navigator one step back or forward.
            if (current.Properties.IsXButton1Pressed) {
                Session.Navigator.Step(KeyGlyph.Back, 1);
                return;
            }
            if (current.Properties.IsXButton2Pressed) {
                Session.Navigator.Step(KeyGlyph.Forward, 1);
            }
        }, Avalonia.Interactivity.RoutingStrategies.Tunnel, false);
        // Only while FollowPointer is on, maps the pointer's X position to a time and passes it on
        // as a single-point range.
        chartControl.PointerMoved += (object sender, Avalonia.Input.PointerEventArgs e) => {
            if (!Session.Config.FollowPointer) {
                return;
            }
            Avalonia.Visual visual = sender as Avalonia.Visual;
            if (visual == null) {
                return;
            }
            LiveChartsCore.Kernel.Sketches.ICartesianChartView view = ChartCore?.View as LiveChartsCore.Kernel.Sketches.ICartesianChartView;
            if (view == null) {
                return;
            }
            try {
                Avalonia.Input.PointerPoint position = e.GetCurrentPoint(visual);
                // Skips the update while a zoom is pending or when the throttle rejects it. The
                // second argument is UtcNow in 200 ms units, because one tick is 100 ns and
                // 2,000,000 ticks make 200 ms.
                if (pendingZoom != null || !pointerThrottle.TryUpdate(position.Position.X, System.DateTime.UtcNow.Ticks / 2000000L)) {
                    return;
                }
                LiveChartsCore.Drawing.LvcPointD dataPoint = view.ScalePixelsToData(new LiveChartsCore.Drawing.LvcPointD(position.Position.X, position.Position.Y), 0, 0);
                // The data X value is read as DateTime ticks. A negative or too-large value makes
                // this constructor throw, and the empty catch below swallows that.
                System.DateTime time = new System.DateTime((long)dataPoint.X);
                SetValue(new ScopeStamp(null, DateTimeRange.FromPoint(time)));
            } catch {
            }
        };
        chartControl.Tooltip = new ChartTooltip();
        // Hovering picks the closest point across all series, rather than only the points under
        // the pointer.
        chartControl.FindingStrategy = LiveChartsCore.Measure.FindingStrategy.CompareAllTakeClosest;
    }

    private void OnPointerMoved(object sender, Avalonia.Input.PointerEventArgs e) {
        if (!Session.Config.FollowPointer) {
            return;
        }
        Avalonia.Visual visual = sender as Avalonia.Visual;
        if (visual == null) {
            return;
        }
        LiveChartsCore.Kernel.Sketches.ICartesianChartView view = ChartCore?.View as LiveChartsCore.Kernel.Sketches.ICartesianChartView;
        if (view == null) {
            return;
        }
        try {
            Avalonia.Input.PointerPoint position = e.GetCurrentPoint(visual);
            if (pendingZoom != null || !pointerThrottle.TryUpdate(position.Position.X, System.DateTime.UtcNow.Ticks / 2000000L)) {
                return;
            }
            LiveChartsCore.Drawing.LvcPointD dataPoint = view.ScalePixelsToData(new LiveChartsCore.Drawing.LvcPointD(position.Position.X, position.Position.Y), 0, 0);
            System.DateTime time = new System.DateTime((long)dataPoint.X);
            SetValue(new ScopeStamp(null, DateTimeRange.FromPoint(time)));
        } catch {
        }
    }

    private void FocusOnPointerEntered(object sender, Avalonia.Input.PointerEventArgs e) {
        focusElement.Focus();
    }

    /// <summary>
    /// Releases every series of the two exact generic line and column types; series of any other
    /// type are left as they are. The model is cleared only after that loop, because the loop reads
    /// from it.
    /// </summary>
    protected override void Dispose(bool disposing) {
        if (disposing) {
            System.Collections.Generic.ICollection<LiveChartsCore.ISeries> series = Session.Model?.Series;
            if (series != null && series.Count > 0) {
                foreach (LiveChartsCore.ISeries item in series) {
                    LineSeriesView<DateTimePoint, LabelGeometryType, LiveChartsCore.SkiaSharpView.Drawing.Geometries.LabelGeometry> lineSeries = item as LineSeriesView<DateTimePoint, LabelGeometryType, LiveChartsCore.SkiaSharpView.Drawing.Geometries.LabelGeometry>;
                    if (lineSeries != null) {
                        ChartSeriesHelper.Release(lineSeries);
                    } else {
                        LiveChartsCore.SkiaSharpView.ColumnSeries<DateTimePoint, LiveChartsCore.SkiaSharpView.Drawing.Geometries.RoundedRectangleGeometry, LiveChartsCore.SkiaSharpView.Drawing.Geometries.LabelGeometry> columnSeries = item as LiveChartsCore.SkiaSharpView.ColumnSeries<DateTimePoint, LiveChartsCore.SkiaSharpView.Drawing.Geometries.RoundedRectangleGeometry, LiveChartsCore.SkiaSharpView.Drawing.Geometries.LabelGeometry>;
                        if (columnSeries != null) {
                            ChartSeriesHelper.Release(columnSeries);
                        }
                    }
                }
            }
            Session.Model = null;
            if (_doc != null) {
                try {
                    // The unsubscribe is guarded separately, so a failure there cannot stop _doc
                    // from being disposed.
                    _doc.PrintPage -= Pd_PrintPage;
                } catch {
                }
                _doc.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Clamps the step into the MinStep to MaxStep range, then caps the range. For example, a
    /// one-hour step over ten days counts 240 periods, which is more than 150, so the end becomes
    /// start plus 149 hours.
    /// </summary>
    protected internal override System.Nullable<TimeViewport> GetDefaultFormat(TimeViewport viewport) {
        DateTimeRange range;
        System.TimeSpan step;
        viewport.Deconstruct(out range, out step);
        step = ComparisonHelpers.Clamp(step, MinStep, MaxStep);
        if (ChartMath.CountPeriods(range, step) > 150) {
            range = range.WithEnd(range.Start + 149d * step);
        }
        return new TimeViewport(range, step);
    }
    
    /// <summary>
    /// Does the same as the tunnel wheel handler registered in InitializeChartEvents: the truncated
    /// vertical delta, plus whether Control is held.
    /// </summary>
    private void OnPointerWheel(object sender, Avalonia.Input.PointerWheelEventArgs e) {
        ZoomAt((int)e.Delta.Y, (System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Control) == System.Windows.Forms.Keys.Control);
    }
}
