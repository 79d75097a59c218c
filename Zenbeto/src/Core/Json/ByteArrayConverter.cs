/*
 * Converts byte arrays for System.Text.Json: it reads either a JSON array of numbers or a base64
 * string, and it always writes base64.
 */
using Google.Protobuf;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Zenbeto.Core.Json
{
    public class ByteArrayConverter : JsonConverter<byte[]>
    {
        public override byte[] Read(ref Utf8JsonReader reader, System.Type typeToConvert, JsonSerializerOptions options)
        {
            // In array form each element must be a number from 0 to 255. For example, [1, 255]
            // yields two bytes, while 256 or a string element throws.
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
                // The string form is decoded as base64, so "AQID" yields the bytes 1, 2, 3, and
                // invalid base64 throws.
                return reader.GetBytesFromBase64();  
            }
            else
            {
                throw new System.Exception(string.Format("Unexpected token parsing binary. Expected StartArray, got {0}.", reader.TokenType));
            }
        }

        public override void Write(Utf8JsonWriter writer, byte[] value, JsonSerializerOptions options)
        {
            // Output is always base64, so data read in number form comes back as a string; for
            // example, {1, 2, 3} is written as "AQID".
            writer.WriteBase64StringValue(value);
        }
    }
}
