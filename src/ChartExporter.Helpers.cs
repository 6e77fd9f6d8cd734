/*
 * Declares, as public fields, the state that four nested helpers of the exporter carry: references
 * back to the owning exporter and chart, the point and series an invoker acts on, time-axis scale
 * values and an export target file.
 */
using LiveChartsCore.Kernel.Sketches;
using LiveChartsCore.Defaults;
#nullable disable

  internal abstract partial class ChartExporter
  {
    private sealed partial class DataPointMapper
    {
      public SourceCollection Source;
    }

    private sealed partial class DeferredInvoker<T0, T1, T2>
    {
      public ChartExporter Owner;
      public DateTimePoint Point;
      public ValueSeries Series;
      public ChartHost2<int> Host;
    }

    private sealed partial class TimeLabelFactory
    {
      public double ModeStep;
      public long Spacing;
      public long TicksPerPixel;
      public ICartesianChartView Chart;
      public double LabelsTop;
      public ChartExporter Owner;
    }

    private sealed partial class ExportOptions
    {
      public FileEntry TargetFile;
    }
  }
