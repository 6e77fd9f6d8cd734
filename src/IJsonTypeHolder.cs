/*
 * Joins the four System.Text.Json serialization callback interfaces and exposes the JsonTypeInfo
 * that an implementer provides.
 */
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

public interface IJsonTypeHolder : IJsonOnDeserialized, IJsonOnDeserializing, IJsonOnSerializing, IJsonOnSerialized
{
    JsonTypeInfo JsonTypeInfo { get; }
}
