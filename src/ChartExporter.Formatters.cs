/*
 * Builds the rows of a chart legend and supplies the formatting callbacks used when a chart is
 * exported. LegendRowEnumerator lazily walks the chart's visible series, ordered by name, and
 * turns each one into a StackLayout that pairs a series marker with a name label. LabelFormatters
 * is a stateless holder, reached through Instance2, for point-label, value, tick-disposal and
 * dash-effect callbacks. DataPointMapper, DeferredInvoker, TimeLabelFactory and ExportOptions each
 * carry fields that must be set before their single method runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using QuaraRa.Bioquímicos.Gráficos;
using fa = PageValue;
using LiveChartsCore;
using LiveChartsCore.Drawing;
using LiveChartsCore.Kernel;
using LiveChartsCore.Painting;
using LiveChartsCore.SkiaSharpView.Drawing;
using LiveChartsCore.SkiaSharpView.Drawing.Geometries;
using LiveChartsCore.SkiaSharpView.Drawing.Layouts;
using LiveChartsCore.SkiaSharpView.Painting;
using LiveChartsCore.SkiaSharpView.Painting.Effects;
using LiveChartsCore.SkiaSharpView.SKCharts;
#pragma warning disable CA1416
#nullable disable

  internal abstract partial class ChartExporter : HostedControlView<ChartView2>, IAxisPresenter, IChartHoverHandler
  {

    public sealed partial class CustomLegend : SKDefaultLegend
    {
      internal sealed partial class LegendRowEnumerator : IEnumerable<StackLayout>, IEnumerable, IEnumerator<StackLayout>, IEnumerator, IDisposable
      {
        /// <summary>
        /// Advances through the legend rows. State 0 builds the series enumerator, state 1 resumes
        /// after a row has been returned, and -3 marks an open enumerator. Any other state returns
        /// false at once. The finally block calls Dispose only when the body exits early, for
        /// example when CreateSeriesMarker throws, because every normal return sets finished first.
        /// </summary>
        bool IEnumerator.MoveNext()
        {
          bool finished = false;
          try
          {
            CustomLegend legend = this.owner;
            switch (this.state)
            {
              case 0:
                this.state = -1;
                // The filter and key delegates are created on first use and cached in static
                // fields, so later enumerations reuse them. OrderBy is a stable sort, so series
                // with equal names keep their original order.
                this.seriesEnumerator = Enumerable.OrderBy<ISeries, string>(
                  Enumerable.Where<ISeries>(this.chart.Series, LegendSelectors.VisibleSeriesFilter ?? (LegendSelectors.VisibleSeriesFilter = new Func<ISeries, bool>(LegendSelectors.Instance.IsSeriesVisible))),
                  LegendSelectors.SeriesNameSelector ?? (LegendSelectors.SeriesNameSelector = new Func<ISeries, string>(LegendSelectors.Instance.GetSeriesName))).GetEnumerator();
                this.state = -3;
                break;
              case 1:
                this.state = -3;
                break;
              default:
                finished = true;
                return false;
            }
            // Once the series run out, DisposeEnumerator sets state -1, so every later MoveNext
            // falls to the default branch and returns false.
            if (!this.seriesEnumerator.MoveNext())
            {
              this.DisposeEnumerator();
              this.seriesEnumerator = null;
              finished = true;
              return false;
            }
            ISeries current = this.seriesEnumerator.Current;
            // The second argument is true only when the component has a single source. If no
            // custom marker comes back, the series' own miniature geometry is used.
            IDrawnElement<SkiaSharpDrawingContext> drawnElement = legend.CreateSeriesMarker(current, !legend.Component.HasMultipleSources) ?? (IDrawnElement<SkiaSharpDrawingContext>) current.GetMiniatureGeometry((ChartPoint) null);
            LabelGeometry labelGeometry = new LabelGeometry();
            labelGeometry.Text = current.Name ?? string.Empty;
            labelGeometry.Paint = (Paint) this.labelPaint;
            labelGeometry.TextSize = (float) this.labelTextSize;
            labelGeometry.Padding = new Padding(5.0, 2.0, 5.0, 2.0);
            labelGeometry.VerticalAlign = Align.Start;
            labelGeometry.HorizontalAlign = Align.Start;
            StackLayout stackLayout = new StackLayout();
            stackLayout.Padding = new Padding(6.0, 1.0);
            stackLayout.VerticalAlignment = Align.End;
            stackLayout.HorizontalAlignment = Align.End;
            // With reverseOrder false a row reads marker then label. With reverseOrder true the
            // two are swapped.
            stackLayout.Children = !this.reverseOrder
              ? new List<IDrawnElement<SkiaSharpDrawingContext>> { drawnElement, labelGeometry }
              : new List<IDrawnElement<SkiaSharpDrawingContext>> { labelGeometry, drawnElement };
            this.currentLayout = stackLayout;
            // State 1 makes the next call resume at case 1 and fetch the following series.
            this.state = 1;
            finished = true;
            return true;
          }
          finally
          {
            if (!finished)
              ((IDisposable) this).Dispose();
          }
        }

        /// <summary>
        /// Sets state -1 before disposing, so the enumerator cannot be resumed even if disposal
        /// throws. A null enumerator is simply skipped.
        /// </summary>
        private void DisposeEnumerator()
        {
          this.state = -1;
          if (this.seriesEnumerator == null)
            return;
          ((IDisposable) this.seriesEnumerator).Dispose();
        }

        /// <summary>
        /// Returns the row built by the last successful MoveNext. Before the first call it is
        /// whatever currentLayout holds.
        /// </summary>
        StackLayout IEnumerator<StackLayout>.Current
        {
          get
          {
            return this.currentLayout;
          }
        }

        void IEnumerator.Reset()
        {
          throw new NotSupportedException();
        }

        object IEnumerator.Current
        {
          get
          {
            return (object) this.currentLayout;
          }
        }

        /// <summary>
        /// Returns this object only when it is in state -2 and is called on the thread that created
        /// it. Any other call gets a fresh instance starting at state 0 with the same owner. In
        /// both cases the chart, paint, text size and order flag are copied from the *Source
        /// fields, so each enumeration starts from the values captured when the sequence was made.
        /// </summary>
        IEnumerator<StackLayout> IEnumerable<StackLayout>.GetEnumerator()
        {
          LegendRowEnumerator enumerator;
          if (this.state == -2 && this.ownerThreadId == Environment.CurrentManagedThreadId)
          {
            this.state = 0;
            enumerator = this;
          }
          else
          {
            enumerator = new LegendRowEnumerator(0);
            enumerator.owner = this.owner;
          }
          enumerator.chart = this.chartSource;
          enumerator.labelPaint = this.labelPaintSource;
          enumerator.labelTextSize = this.labelTextSizeSource;
          enumerator.reverseOrder = this.reverseOrderSource;
          return (IEnumerator<StackLayout>) enumerator;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
          return (IEnumerator) ((IEnumerable<StackLayout>) this).GetEnumerator();
        }
      }
    }

    /// <summary>
    /// Holds no state. Its methods are bound as delegates through the shared Instance2.
    /// </summary>
    [Serializable]
    private sealed class LabelFormatters
    {
      public static readonly LabelFormatters Instance2 = new LabelFormatters();

      internal DiaryEntry GetSeriesKey(ValueTuple<ValueSeries, ISeries> c)
      {
        return c.Item1.Owner;
      }

      /// <summary>
      /// Returns an empty string when the point has no model or the model's data is null. Otherwise
      /// it formats CurrentValue with the decimal places set in the app settings.
      /// </summary>
      internal string FormatPointValue(ChartPoint<DateTimePoint, LabelGeometryType, LabelGeometry> c)
      {
        fa? nullable = c.Model?.Data;
        if (!nullable.HasValue)
          return "";
        fa valueOrDefault = nullable.GetValueOrDefault();
        return TextFormatter.FormatDisplayNumber(valueOrDefault.CurrentValue, AppSettings2.AppSettings.ViewsValueDecimalPlaces, "", false, false);
      }

      internal string FormatRoundedPointValue(ChartPoint<DateTimePoint, RoundedRectangleGeometry, LabelGeometry> c)
      {
        fa? nullable = c.Model?.Data;
        if (!nullable.HasValue)
          return "";
        fa valueOrDefault = nullable.GetValueOrDefault();
        return TextFormatter.FormatDisplayNumber(valueOrDefault.CurrentValue, AppSettings2.AppSettings.ViewsValueDecimalPlaces, "", false, false);
      }

      /// <summary>
      /// The projection is lazy. Each occurrence is paired with the collection's Scope only when
      /// the result is enumerated.
      /// </summary>
      internal IEnumerable<ValueTuple<DiaryEntry, Activity, DateTimeRange>> SelectSeriesPoints(SourceCollection c)
      {
        DataPointMapper mapper = new DataPointMapper();
        mapper.Source = c;
        return Enumerable.Select<ActivityOccurrence, ValueTuple<DiaryEntry, Activity, DateTimeRange>>((IEnumerable<ActivityOccurrence>) mapper.Source, new Func<ActivityOccurrence, ValueTuple<DiaryEntry, Activity, DateTimeRange>>(mapper.BuildTuple));
      }

      /// <summary>
      /// X is the raw tick count of the fourth item and Y is fixed at 0.5, so every point lies on
      /// one horizontal line. The index is ignored.
      /// </summary>
      internal Coordinate ToTimeCoordinate(ValueTuple<DiaryEntry, Activity, DateTimeRange, DateTime> item, int index)
      {
        return new Coordinate((double) item.Item4.Ticks, 0.5);
      }

      internal string GetPointLabel(ChartPoint<ValueTuple<DiaryEntry, Activity, DateTimeRange, DateTime>, CircleGeometry, LabelGeometry> c)
      {
        return c.Model.Item2.Name;
      }

      /// <summary>
      /// Yields an empty label for every date.
      /// </summary>
      internal string FormatTimeLabel(DateTime c)
      {
        return "";
      }

      internal string FormatValue(double value)
      {
        return TextFormatter.FormatDisplayNumber(value, AppSettings2.AppSettings.ViewsValueDecimalPlaces, null, false, false);
      }

      /// <summary>
      /// Returns (true, effect) only when the series is this exact stroke-and-fill type, its stroke
      /// is a SolidColorPaint and that paint's path effect is a DashEffect. Every other case yields
      /// (false, null).
      /// </summary>
      internal ValueTuple<bool, DashEffect> TryGetDashEffect(ValueTuple<ValueSeries, ISeries> item)
      {
        StrokeAndFillCartesianSeries<DateTimePoint, LabelGeometryType, LabelGeometry> cartesianSeries = item.Item2 as StrokeAndFillCartesianSeries<DateTimePoint, LabelGeometryType, LabelGeometry>;
        if (cartesianSeries != null)
        {
          SolidColorPaint solidColorPaint = cartesianSeries.Stroke as SolidColorPaint;
          if (solidColorPaint != null)
          {
            DashEffect dashEffect = solidColorPaint.PathEffect as DashEffect;
            if (dashEffect != null)
              return new ValueTuple<bool, DashEffect>(true, dashEffect);
          }
        }
        return new ValueTuple<bool, DashEffect>(false, (DashEffect) null);
      }

      internal string GetSeriesLabel(Cycle2 c)
      {
        return c.Name;
      }

      internal void DisposeAxisTick(AxisTick c)
      {
        c.Dispose();
      }
    }

    private sealed partial class DataPointMapper
    {
      public DataPointMapper()
      {
      }

      /// <summary>
      /// Source must be assigned before this runs. Every tuple shares the same Scope and takes its
      /// activity and range from the occurrence.
      /// </summary>
      internal ValueTuple<DiaryEntry, Activity, DateTimeRange> BuildTuple(ActivityOccurrence e)
      {
        return new ValueTuple<DiaryEntry, Activity, DateTimeRange>(this.Source.Scope, e.Activity, e.Occurrence);
      }
    }

    private sealed partial class DeferredInvoker<T0, T1, T2>
    {
      public DeferredInvoker()
      {
      }

      /// <summary>
      /// Forwards the captured Point, Series and Host to the owner when the deferred call runs. The
      /// fields must be set beforehand.
      /// </summary>
      internal void Execute()
      {
        this.Owner.ShowPointDetails(this.Point, this.Series, this.Host);
      }
    }

    private sealed partial class TimeLabelFactory
    {
      public TimeLabelFactory()
      {
      }

      /// <summary>
      /// Example: with ModeStep 10, c 3, TicksPerPixel 1000 and Spacing 50000, num is 30 and ticks
      /// is 50000 - 30000 = 20000. The label date is o plus 20000 ticks, marked UTC. It is then
      /// scaled to pixels, and X is moved 30 pixels left with Y pinned to LabelsTop.
      /// </summary>
      internal AxisTick CreateTimeLabel(int c, DateTime o)
      {
        int num = (int) (this.ModeStep * c);
        long ticks = this.Spacing - num * this.TicksPerPixel;
        DateTime dateTime = new DateTime(o.Ticks + ticks, DateTimeKind.Utc);
        LvcPointD timeToPixels = this.Chart.ScaleDataToPixels(new LvcPointD((double) dateTime.Ticks, 0.0));
        timeToPixels.X -= (double) num;
        timeToPixels.Y = (double) this.LabelsTop;
        return new AxisTick(dateTime, this.Chart, timeToPixels, this.Owner.Session.Config.LabelFont);
      }
    }

    private sealed partial class ExportOptions
    {
      public ExportOptions()
      {
      }

      /// <summary>
      /// FileMode.Create truncates an existing file or creates a new one. FileShare.Read lets other
      /// readers open it while this stream is held. The caller owns and must dispose the stream.
      /// </summary>
      internal Stream CreateReadWriteStream()
      {
        return this.TargetFile.Open(FileMode.Create, FileAccess.ReadWrite, FileShare.Read, FileOptions.None);
      }
    }
  }
