/*
 * Reads JSON values back: one converter parses a JSON string into T with the invariant culture,
 * and the other reads a two-item array item by item and builds the pair with CreatePair.
 */
using System;
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Serialization;

public sealed partial class AppendableJsonConverter<T>
{
   /// <summary>Reads the value back from the text Write wrote, through its Parse.</summary>
   public override T Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
   {
      // A JSON null gives default(T) without calling Parse.
      if (reader.TokenType == JsonTokenType.Null)
         return default;
      return T.Parse(reader.GetString() ?? "", CultureInfo.InvariantCulture);
   }
}

public sealed partial class PairJsonConverter<TPair, TFirst, TSecond>
{
   /// <summary>Reads the pair back from the two-item array Write wrote.</summary>
   public override TPair Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
   {
      if (reader.TokenType != JsonTokenType.StartArray)
         throw new JsonException();
      // Each Read moves to the next token, and Deserialize leaves the reader on the item's last
      // token.
      reader.Read();
      TFirst first = JsonSerializer.Deserialize<TFirst>(ref reader, options);
      reader.Read();
      TSecond second = JsonSerializer.Deserialize<TSecond>(ref reader, options);
      reader.Read();
      // A third item, or too few items, leaves some other token here and throws.
      if (reader.TokenType != JsonTokenType.EndArray)
         throw new JsonException();
      return TPair.CreatePair(first, second);
   }
}
