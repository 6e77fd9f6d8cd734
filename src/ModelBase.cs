/*
 * Base for entities keyed by one integer ID, serialized as "ID" and exposed through several
 * interfaces; subclasses supply EntityName and PersistEnabled.
 */
using System.Text.Json.Serialization;

#nullable enable

public abstract class ModelBase : IHasId, IIdentified, IKeyed<int>, IValueSource3<int>
{
    [JsonPropertyName("ID")]
    public int Id2
    {
        get;
        set;
    }

    int IHasId.Id { get => Id2; set => Id2 = value; }

    public int Id => Id2;

    protected abstract string EntityName { get; }

    protected bool PersistEnabled;
}
