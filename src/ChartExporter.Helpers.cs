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
      public ChartExporter jcj;
      public DateTimePoint jck;
      public ValueSeries jcl;
      public ChartHost2<int> jcm;
    }

    private sealed partial class TimeLabelFactory
    {
      public double jco;
      public long jcp;
      public long jcq;
      public ICartesianChartView jcr;
      public double jcs;
      public ChartExporter jct;
    }

    private sealed partial class ExportOptions
    {
      public FileEntry jcv;
    }
  }
