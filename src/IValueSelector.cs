/*
 * Joins many display and metadata interfaces with a Digit-indexed LabeledValue lookup and a
 * selector delegate returning T.
 */
using System;

public interface IValueSelector<T> : IDisplayable, IMetadataHolder, INamedKey, IDefaultable2, ILabeledItem, IEditionTiered, IFallbackText, IValueSource3<ushort>, IEmitter<string>, IDisplayable2<ProductLevel>
{
    LabeledValue<T> this[Digit digit] { get; }

    Func<IValueSelector<T>, object, T> Selector { get; }
}
