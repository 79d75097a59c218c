/*
 * Serializes nullable DateTimeOffset values as strings in one fixed invariant-culture pattern and
 * parses them back only in that exact pattern.
 */
using System;
using System.Globalization;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

public class CustomDateTimeOffsetConverter : JsonConverter<DateTimeOffset?>
{
    private const string CustomFormat = "yyyy-MM-dd HH:mm:ss zzz";

    public override DateTimeOffset? Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        string dateString = reader.GetString();  // Get the string from the reader
        // The parse is exact, so ISO strings with a T separator or without an offset fail and
        // raise JsonException.
        if (DateTimeOffset.TryParseExact(dateString, CustomFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTimeOffset result))
        {
            return result;  // Parse successful, return the DateTimeOffset
        }

        throw new JsonException($"Unable to parse '{dateString}' to DateTimeOffset.");
    }

    /// <summary>
    /// A null value is written as JSON null, and offsets are rendered like +01:00.
    /// </summary>
    public override void Write(Utf8JsonWriter writer, DateTimeOffset? value, JsonSerializerOptions options)
    {
        // Write the DateTime value in custom format
        writer.WriteStringValue(value?.ToString(CustomFormat, CultureInfo.InvariantCulture));
    }
}
