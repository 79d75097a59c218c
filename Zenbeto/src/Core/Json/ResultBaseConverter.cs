/*
 * Writes FluentResults results as JSON objects by reflecting over their public properties, in one
 * of two styles chosen by the registered factory. The first style keeps declared names and skips
 * nulls; the second uses camelCase names and skips nulls and default values. Both leave out
 * Reasons and ValueOrDefault, and on a failed result also Value, and each property goes to its own
 * JsonSerializer call with fresh options, so the caller's converters do not reach nested values.
 */
using FluentResults;
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Linq;

namespace Zenbeto.Core.Json
{
    public class ResultBaseConverter : JsonConverter<ResultBase>
    {
        /// <summary>
        /// Matched by exact, case-sensitive property name.
        /// </summary>
        private static readonly IEnumerable<string> Ignore = new List<string> { "Reasons", "ValueOrDefault" };

        public override ResultBase Read(ref Utf8JsonReader reader, System.Type typeToConvert, JsonSerializerOptions options)
        {
            throw new NotImplementedException();
        }

        public override void Write(Utf8JsonWriter writer, ResultBase resultBase, JsonSerializerOptions options)
        {
            // A null naming policy keeps names as declared, so IsSuccess is written as
            // "IsSuccess".
            JsonSerializerOptions newOptions = new JsonSerializerOptions()
            {
                PropertyNamingPolicy = null
            };

            writer.WriteStartObject();

            foreach (System.Reflection.PropertyInfo p in resultBase.GetType().GetProperties().Where(p => !Ignore.Contains(p.Name)))
            {
                // Value is not readable on a failed result.
                if (resultBase.IsFailed && p.Name.Equals("Value")) { continue; }

                object value = p.GetValue(resultBase);
                // A null value is omitted entirely, with no property name written.
                if (value is null) { continue; }

                writer.WritePropertyName(p.Name);

                // Errors and Successes are written item by item with each item's runtime type, so
                // properties of a concrete error class beyond the interface are included.
                if (p.Name.Equals("Errors"))
                {
                    writer.WriteStartArray();

                    foreach (IError error in value as List<IError>)
                    {
                        JsonSerializer.Serialize(writer, error, error.GetType(), newOptions);
                    }

                    writer.WriteEndArray();
                }
                else if (p.Name.Equals("Successes"))
                {
                    writer.WriteStartArray();

                    foreach (ISuccess success in value as List<ISuccess>)
                    {
                        JsonSerializer.Serialize(writer, success, success.GetType(), newOptions);
                    }

                    writer.WriteEndArray();
                }
                else
                {
                    // Other values, such as IsFailed or Value, also use their runtime type.
                    JsonSerializer.Serialize(writer, value, value.GetType(), newOptions);
                }
            }

            writer.WriteEndObject();
        }
    }

    /// <summary>
    /// Writes the result with camelCase names and leaves out default values. Each property is
    /// delegated to its own serializer call.
    /// </summary>
    public class ResultBaseConverterCamelCase : JsonConverter<ResultBase>
    {
        private static readonly IEnumerable<string> Ignore = new List<string> { "Reasons", "ValueOrDefault" };

        public override ResultBase Read(ref Utf8JsonReader reader, System.Type typeToConvert, JsonSerializerOptions options)
        {
            throw new NotImplementedException();
        }

        public override void Write(Utf8JsonWriter writer, ResultBase resultBase, JsonSerializerOptions options)
        {
            JsonSerializerOptions newOptions = new JsonSerializerOptions()
            {
                PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
                DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingDefault,
                NumberHandling = JsonNumberHandling.Strict
            };

            // The new options have no converter for ResultBase, so these calls do not come back
            // into this converter.
            IEnumerable<System.Reflection.PropertyInfo> props = resultBase.GetType().GetProperties().Where(p => !Ignore.Contains(p.Name) && !(resultBase.IsFailed && p.Name.Equals("Value")));

            writer.WriteStartObject();

            foreach (System.Reflection.PropertyInfo p in props)
            {
                object value = p.GetValue(resultBase);
                // A value type equal to its default is skipped, so IsFailed false or a Value of 0
                // is omitted; a null reference is skipped too.
                if (value is null || (p.PropertyType.IsValueType && value.Equals(Activator.CreateInstance(p.PropertyType)))) { continue; }

                // Names pass through the camelCase policy, so IsSuccess becomes "isSuccess".
                writer.WritePropertyName(newOptions.PropertyNamingPolicy.ConvertName(p.Name));
                // Unlike the first converter, this serializes with the declared property type
                // rather than the runtime type.
                JsonSerializer.Serialize(writer, value, p.PropertyType, newOptions);
            }

            writer.WriteEndObject();
        }
    }

    /// <summary>
    /// Applies to any type assignable to ResultBase, such as Result and Result&lt;T&gt;, and yields
    /// the declared-name converter.
    /// </summary>
    public class ResultBaseConverterFactory : JsonConverterFactory
    {
        public override bool CanConvert(Type typeToConvert)
        {
            return (typeof(ResultBase).IsAssignableFrom(typeToConvert));
        }

        public override JsonConverter CreateConverter(System.Type type, JsonSerializerOptions options)
        {
            return new ResultBaseConverter();
        }
    }

    /// <summary>
    /// Matches the same types as the factory above but yields the camelCase converter. If both are
    /// registered, the one listed first in Converters is used.
    /// </summary>
    public class ResultBaseConverterFactoryCamelCase : JsonConverterFactory
    {
        public override bool CanConvert(Type typeToConvert)
        {
            return (typeof(ResultBase).IsAssignableFrom(typeToConvert));
        }

        public override JsonConverter CreateConverter(System.Type type, JsonSerializerOptions options)
        {
            return new ResultBaseConverterCamelCase();
        }
    }

}
