/*
 * Combines several record contracts, including System.Text.Json deserialization callbacks, and
 * requires implementers to provide a static Create.
 */
using System.Text.Json.Serialization;

public interface IRecordModel : IRecord, IChangeFlag, IToggleable, IJsonOnDeserialized, IJsonOnDeserializing, IRecordState
{
    /// <summary>
    /// Being static abstract, this is reached through a type parameter rather than an instance.
    /// </summary>
    static abstract void Create();
}
