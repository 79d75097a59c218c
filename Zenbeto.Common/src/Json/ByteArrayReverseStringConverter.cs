/*
 * Writes a byte array as one uppercase hex string with the bytes in reverse order, so {0x01, 0xAB}
 * becomes "AB01". Reading always throws, so the converter only works for output.
 */
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Zenbeto.Common.Json
{
    public class ByteArrayReverseStringConverter : JsonConverter<byte[]>
    {
        public override byte[] Read(ref Utf8JsonReader reader, System.Type typeToConvert, JsonSerializerOptions options)
        {
            throw new System.NotSupportedException();
        }

        public override void Write(Utf8JsonWriter writer, byte[] value, JsonSerializerOptions options)
        {
            string hexStr = string.Join("", value.Reverse().Select(v => v.ToString("X2")));
            writer.WriteStringValue(hexStr);
        }
    }
}
