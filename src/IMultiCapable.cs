/// <summary>
/// Gathers twelve interfaces into one contract and adds the EntryStore that an implementer exposes.
/// </summary>
public interface IMultiCapable : IKeyed4, IEntryMetadata, IEntryEquality, IKeyed2<FsPath, PlaceholderSpan>, IEmitter<string>, INamedKey, IDefaultable2, IAttributesSource, IRenderable, IOptionalRange, ITimestamped2, IReadinessCheck
{
    EntryStore Store { get; }
}
