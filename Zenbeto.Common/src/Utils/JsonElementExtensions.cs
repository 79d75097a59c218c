/*
 * Converts a value that may be a System.Text.Json JsonElement into a plain CLR value, returning
 * any other value unchanged. Strings are tried as Guid, then as a date-time, and otherwise kept as
 * text; numbers become long when they fit and double otherwise; objects and arrays throw
 * NotSupportedException.
 */
using System;
using System.Text.Json;

namespace Zenbeto.Common.Utils
{
    public static class JsonElementExtensions
    {

        public static object? JsonElementToTypedValue(this object value)
        {
            JsonElement jsonElement;
            if (value is JsonElement)
            {
                jsonElement = (JsonElement)value;
            }
            else
            {
                return value;
            }

            switch (jsonElement.ValueKind)
            {
                case JsonValueKind.Object:
                case JsonValueKind.Array:
                    throw new NotSupportedException();

                case JsonValueKind.String:

                    //attempt to convert string to some other common primitives

                    //guid

                    if (jsonElement.TryGetGuid(out Guid guid))
                    {
                        return guid;
                    }

                    //datetime

                    if (jsonElement.TryGetDateTime(out DateTime dt))
                    {
                        // TryGetDateTime gives Kind Local when the text has an explicit offset
                        // such as +02:00, after shifting it to the machine's zone; returning the
                        // DateTimeOffset keeps the original offset. Text ending in Z, or with no
                        // offset, comes back as a Utc or Unspecified DateTime.
                        if (dt.Kind == DateTimeKind.Local)
                        {
                            if (jsonElement.TryGetDateTimeOffset(out DateTimeOffset dto))
                            {
                                return dto;
                            }
                        }

                        return dt;
                    }

                    return jsonElement.ToString()!;

                case JsonValueKind.Number:

                    // Example: 42 becomes long 42, not int; 3.5 and 1e3 fail TryGetInt64 and
                    // become the doubles 3.5 and 1000.
                    if (jsonElement.TryGetInt64(out long longNumber))
                    {
                        return longNumber;
                    }

                    return jsonElement.GetDouble();

                case JsonValueKind.True:
                case JsonValueKind.False:

                    return jsonElement.GetBoolean();

                case JsonValueKind.Undefined:
                case JsonValueKind.Null:
                    return null;

                default:
                    return jsonElement.ToString()!;
            }
        }
    }
}
