/*
 * Lets System.Text.Json recognize ValidatedValue<> types, and types deriving from one, and pairs
 * them with a converter whose Read and Write always throw NotSupportedException.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization;

public class ObservableConverterFactory : JsonConverterFactory
{
    public override bool CanConvert(Type typeToConvert) => FindObservableType(typeToConvert) != null;

    public override JsonConverter? CreateConverter(Type typeToConvert, JsonSerializerOptions options)
    {
        var mathing = FindObservableType(typeToConvert);
        // The converter is ConverterType closed over the first type argument of the
        // ValidatedValue<> found, so ValidatedValue<int> yields ObservableJsonConverter<int>; only
        // public constructors are considered.
        return mathing != null
           ? (JsonConverter?)Activator.CreateInstance(ConverterType.MakeGenericType(mathing.GetGenericArguments()[0]), false)
           : null;
    }

    protected virtual Type ConverterType => typeof(ObservableJsonConverter<>);

    internal static Type? FindObservableType(Type? type)
    {
        // Walks the base-type chain and returns the first generic type whose definition is
        // ValidatedValue<>, or null once the chain runs out.
        while (type != null)
        {
            if (type.IsGenericType)
            {
                var isValidatedValue = type.GetGenericTypeDefinition() == typeof(ValidatedValue<>);
                if (isValidatedValue) return type;
            }

            type = type.BaseType;
        }
        return null;
    }
}

public class ObservableJsonConverter<T> : JsonConverter<ValidatedValue<T>>
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Write(Utf8JsonWriter writer, ValidatedValue<T> value, JsonSerializerOptions options)
    {
        throw new NotSupportedException($".NET Standard does not support {typeof(R3.Subject<T>).FullName}. Use specified serialization type instead.");
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override ValidatedValue<T> Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        throw new NotSupportedException($".NET Standard does not support {typeof(R3.Subject<T>).FullName}. Use specified serialization type instead.");
    }
}
