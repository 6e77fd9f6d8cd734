internal partial class ChartAxisState
{
    /// <summary>
    /// These are the axis state's series tables, kept beside its axes and labels.
    /// </summary>
    private SeriesTable[] _series;

    private SourceCollection[] _axes;

    private SampleSet[] _labels;
}
