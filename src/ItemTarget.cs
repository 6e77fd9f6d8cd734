/*
 * Event arguments that pair an item with its integer-typed location, both set at construction.
 */
using System;

internal class ItemTarget : EventArgs {
    public ItemTarget(MeasurementCell element, ChartHost2<int> indices) {
        Item = element;
        Location = indices;
    }

    internal MeasurementCell Item { get; init; }

    internal ChartHost2<int> Location { get; init; }
}
