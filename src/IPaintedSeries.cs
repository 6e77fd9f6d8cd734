/// <summary>
/// A chart series model that paints with its own colour (<see cref="PaintedSeries"/>).
/// </summary>
public interface IPaintedSeries
{
}
