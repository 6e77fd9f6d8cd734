using System;

/// <summary>
/// Event data naming the targeted cell and its integer positions.
/// </summary>
internal class ItemTarget : EventArgs {
    public ItemTarget(MeasurementCell element, ChartHost2<int> indices) {
        Element = element;
        Indices = indices;
    }

    internal MeasurementCell Element { get; init; }

    internal ChartHost2<int> Indices { get; init; }
}
