/*
 * Newtonsoft.Json read-only converter for int, long and object targets that reads integer tokens
 * as int when they fit, not as the library's usual long. AddCoreServices registers it in the
 * global default settings, so it shapes untyped numbers in every JsonConvert call that relies on
 * those defaults.
 */
using System;
using Newtonsoft.Json;


namespace Zenbeto.Common.Utils
{
    public class JsonInt32Converter : JsonConverter
    {
        public override void WriteJson(JsonWriter writer, object? value, JsonSerializer serializer)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// With this false the serializer writes these types itself, so WriteJson is never reached
        /// through it.
        /// </summary>
        public override bool CanWrite
        {
            get { return false; }
        }


        public override object? ReadJson(JsonReader reader, Type objectType, object? existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Integer)
            {
                // A long target takes the value as Int64 directly, so a long member always gets a
                // boxed long and never an int or ulong.
                if (objectType == typeof(long))
                    return Convert.ToInt64(reader.Value);

                try
                {
                    // Values past int range, such as 3000000000, fall back to ulong; a negative
                    // value that overflows int falls back to long.
                    return Convert.ToInt32(reader.Value);
                }
                catch (OverflowException)
                {
                    if (reader.Value is long negative && negative < 0)
                        return negative;
                    return Convert.ToUInt64(reader.Value);
                }
            }

            // Tokens that are not integers, such as floats or strings, are read by the serializer
            // without a target type.
            return serializer.Deserialize(reader);
        }

        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(int)
                   || objectType == typeof(long)
                   || objectType == typeof(object);
        }
    }
}
