/*
 * Converts byte arrays for System.Text.Json. Reading accepts the same two forms as
 * ByteArrayConverter, a number array or a base64 string. Writing, unlike there, always produces a
 * number array.
 */
using Google.Protobuf;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Zenbeto.Core.Json
{
    public class ProconfigurationByteArrayConverter : JsonConverter<byte[]>
    {
        public override byte[] Read(ref Utf8JsonReader reader, System.Type typeToConvert, JsonSerializerOptions options)
        {
            // Each element must be a number from 0 to 255: [0, 16] yields two bytes, while -1, 256
            // or a non-number element throws.
            if (reader.TokenType == JsonTokenType.StartArray)
            {
                System.Collections.Generic.List<byte> bytes = new System.Collections.Generic.List<byte>();

                while (reader.Read())
                {
                    switch (reader.TokenType)
                    {
                        case JsonTokenType.EndArray:
                            return bytes.ToArray();
                        case JsonTokenType.Number:
                            bytes.Add(reader.GetByte());
                            break;
                        default:
                            throw new System.Exception(string.Format("Unexpected token when reading bytes: {0}", reader.TokenType));
                    }
                }

                // Reached only when the input ends before the closing bracket.
                throw new System.Exception("Unexpected end when reading bytes.");
            }
            else if (reader.TokenType == JsonTokenType.String)
            {
                // Base64 input is still accepted, so data written by ByteArrayConverter can be
                // read here.
                return reader.GetBytesFromBase64();
            }
            else
            {
                throw new System.Exception(string.Format("Unexpected token parsing binary. Expected StartArray, got {0}.", reader.TokenType));
            }
        }

        public override void Write(Utf8JsonWriter writer, byte[] value, JsonSerializerOptions options)
        {
            // Writes one number per byte: {1, 2, 3} becomes [1,2,3], and an empty array becomes
            // [].
            writer.WriteStartArray();
            foreach (byte item in value)
                writer.WriteNumberValue(item);
            writer.WriteEndArray();
        }
    }
}
