/*
 * JSON support for two kinds of value. An appendable value is written as one string built from its
 * text, or as null when nothing is appended, and a pair is written as a two-element array.
 * GenericPairConverterFactory finds a type's IPairFactory<,,> interface by reflection, builds the
 * matching PairJsonConverter from its three type arguments and caches the result for each type.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

public interface IAppendableValue<T> : IParsable<T>, IBuilderChecker where T : IAppendableValue<T>
{
   /// <summary>
   /// Matches only the exact type T, not derived types.
   /// </summary>
   public static virtual bool IsTypeOf(Type type) => typeof(T) == type;

   public bool AppendTo(StringBuilder builder) => builder.AppendIfNotEmpty(ToString());

   bool IBuilderChecker.CanAppend(StringBuilder builder) => AppendTo(builder);
}

public sealed partial class AppendableJsonConverter<T> : JsonConverter<T> where T : IAppendableValue<T>
{
   public override void Write(Utf8JsonWriter writer, T value, JsonSerializerOptions options)
   {
      var builder = new StringBuilder();
      // By default, CanAppend routes to AppendTo, which appends the value's ToString through
      // AppendIfNotEmpty. Its result decides whether a string or a JSON null is written.
      if (value.CanAppend(builder))
      {
         writer.WriteStringValue(builder.ToString());
         return;
      }

      writer.WriteNullValue();
   }
}

public sealed partial class PairJsonConverter<TPair, TFirst, TSecond> : JsonConverter<TPair>
   where TPair : IPairFactory<TPair, TFirst, TSecond>
{
   public override void Write(Utf8JsonWriter writer, TPair value, JsonSerializerOptions options)
   {
      writer.WriteStartArray();
      // Both items are serialized with the same options, so any converters registered there apply
      // to them too.
      JsonSerializer.Serialize(writer, value.SerializableItem1, options);
      JsonSerializer.Serialize(writer, value.SerializableItem2, options);
      writer.WriteEndArray();
   }
}

public sealed class GenericPairConverterFactory : JsonConverterFactory
{
   private static readonly ConcurrentDictionary<Type, JsonConverter> cache = new ConcurrentDictionary<Type, JsonConverter>();
   private static readonly Type PairInterface = typeof(IPairFactory<,,>);
   private static readonly Type ConverterType = typeof(PairJsonConverter<,,>);

   private static JsonConverter GetConverter(Type type)
   {
      if (cache.TryGetValue(type, out JsonConverter converter))
         return converter;

      try
      {
         Type pair = type.GetInterfaces().FirstOrDefault(i =>
            i != null
            && i.IsGenericType
            && i.Name == PairInterface.Name
            && i.GetGenericTypeDefinition() == PairInterface);

         if (pair != null)
         {
            converter = Activator.CreateInstance(
               ConverterType.MakeGenericType(pair.GetGenericArguments()),
               BindingFlags.Instance | BindingFlags.Public,
               null,
               Array.Empty<object>(),
               null) as JsonConverter;
         }
      }
      catch
      {
      }

      // The result is cached even when it is null, which happens when no pair interface was found
      // or construction threw. Later lookups for that type then return null without reflecting
      // again.
      return cache[type] = converter;
   }

   public override bool CanConvert(Type typeToConvert)
      => typeToConvert.IsGenericType && GetConverter(typeToConvert) != null;

   public override JsonConverter CreateConverter(Type typeToConvert, JsonSerializerOptions options)
   {
      if (cache.TryGetValue(typeToConvert, out JsonConverter converter))
         return converter;

      return GetConverter(typeToConvert);
   }
}
