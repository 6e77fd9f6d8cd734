/*
 * Base for chart entities that hold a PageValue and a Coordinate derived from it by the subclass's
 * ComputeCoordinate, plus hover state.
 */
using LiveChartsCore.Kernel;
using System.Text.Json.Serialization;

public abstract partial class ChartEntity(PageValue data) : ObjectBase, IChartEntity
{
    private PageValue _data = data;
    private HoverInfo? _hoverState;

    [JsonPropertyName(nameof(Data))]
    public PageValue Data
    {
        get => _data; set => SetWithCallback(ref _data, value, static (PageValue _, ChartEntity entity) =>
        {
            entity.Coordinate = entity.ComputeCoordinate();
            // Coordinate is an auto-property, so its change notice is raised here by hand after
            // recomputation.
            entity.OnPropertyChanged(nameof(Coordinate), NotifyFlags.None);
        }, this, null, NotifyFlags.None, nameof(Data));
    }

    public Cycle2 DataContext => Data.Page;

    public ChartEntityMetaData? MetaData { get; set; }

    public Coordinate Coordinate { get; set; } = Coordinate.Empty;

    protected abstract Coordinate ComputeCoordinate();

    internal HoverInfo? HoverState
    {
        get => _hoverState;
        set
        {
            // Any new hover state, null included, resets IsHovered to false.
            _hoverState = value;
            IsHovered = false;
        }
    }

    internal bool IsHovered { get; set; }
}
