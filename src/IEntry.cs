/// <summary>
/// Three empty generic interfaces, each over a record type and an entry type.
/// </summary>
public interface IRecord<TRecord, TEntry>
{
}

public interface IEntry<TRecord, TEntry>
{
}

public interface IMapping<TRecord, TEntry>
{
}
