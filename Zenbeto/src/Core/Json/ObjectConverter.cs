/*
 * Reads values declared as object into plain CLR values where it can, keeps anything else as a
 * detached JsonElement, and writes values by their runtime type.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Zenbeto.Core.Json
{
    public class ObjectConverter : JsonConverter<object>
    {
        public override object Read(
            ref Utf8JsonReader reader,
            System.Type typeToConvert,
            JsonSerializerOptions options)
        {
            switch (reader.TokenType)
            {
                case JsonTokenType.Number:
                    {
                        // The narrowest type that fits wins: 5 becomes int, 3000000000 becomes
                        // long and 1.5 becomes double. If none of the three succeeds, break hands
                        // the token to the JsonDocument path below.
                        if (reader.TryGetInt32(out int i))
                        {
                            return i;
                        }

                        if (reader.TryGetInt64(out long l))
                        {
                            return l;
                        }

                        if (reader.TryGetDouble(out double d))
                        {
                            return d;
                        }

                        break;
                    }
                case JsonTokenType.String:
                    return reader.GetString();
                case JsonTokenType.True:
                case JsonTokenType.False:
                    return reader.GetBoolean();
            }

            // Objects, arrays and any other token not matched above become a JsonElement. Clone
            // copies it out because the document's memory is released when the using block ends.
            using (JsonDocument document = JsonDocument.ParseValue(ref reader))
            {
                return document.RootElement.Clone();
            }
        }

        public override void Write(
            Utf8JsonWriter writer,
            object value,
            JsonSerializerOptions options)
        {
            // Serializing with the runtime type rather than object lets the value's own contract
            // or converter write it.
            JsonSerializer.Serialize(writer, value, value.GetType(), options);
        }
    }
}
