/*
 * Builds System.Text.Json option sets for Redis, configuration files, the web API, the tunnel and
 * MassTransit, all sharing relaxed escaping, case-insensitive reading, string enums and
 * JsonElement for unknown types. Instance methods each return a newly built options object, while
 * the static methods change one the caller passes in. Two type-info modifiers adjust the metadata:
 * one omits empty collections when writing to Redis, the other lets configuration reads also
 * accept a member's declared name. Configuration sets add a naming policy that lower-cases only
 * the first letter.
 */
using GW_Common.Attributes;
using Zenbeto.Common.Json;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

namespace Zenbeto.Core.Json
{
    [GWDriverAutoWireSingleton]
    public class SerializerOptions : ISerializerOptions
    {
        /// <summary>
        /// Runs when a type's metadata is resolved and appends an input-only alias entry for every
        /// property carrying a JsonPropertyName attribute. Example: a member Port marked
        /// [JsonPropertyName("listenPort")] can be read from "listenPort" or "Port", and also
        /// "port", since matching is case-insensitive.
        /// </summary>
        private static void JsonAlternativeNameModifier(JsonTypeInfo typeInfo)
        {
            // get the properties with the alternative name attribute applied
            var properties = typeInfo.Properties
                .Where(p => p.AttributeProvider != null && p.AttributeProvider
                .GetCustomAttributes(typeof(JsonPropertyNameAttribute), true).Any())
                .ToList();

            // ToList materializes the query first because this loop adds to typeInfo.Properties,
            // which would otherwise change during enumeration.
            foreach (var property in properties)
            {
                var info = property.AttributeProvider;

                // AttributeProvider is the reflected member itself, so its Name is the declared
                // member name, not the JSON name; the null-conditional steps give null if no Name
                // property exists.
                string altName = info?.GetType().GetProperty("Name")?.GetValue(info) as string;

                var newInfo = typeInfo.CreateJsonPropertyInfo(property.PropertyType, altName);
                newInfo.Set = property.Set;
                // With the setter copied and ShouldSerialize forced false, the alias only reads,
                // and written JSON keeps just the attribute name.
                newInfo.ShouldSerialize = (x, y) => false;

                typeInfo.Properties.Add(newInfo);
            }
        }

        /// <summary>
        /// Targets properties whose declared type implements the non-generic ICollection, such as
        /// List&lt;T&gt;, arrays and Dictionary; HashSet&lt;T&gt; does not implement it and keeps
        /// default handling. A null or empty value is omitted, so an empty list leaves no key and a
        /// later read keeps the property's initial value.
        /// </summary>
        private static void DefaultValueModifier(JsonTypeInfo typeInfo)
        {
            var properties = typeInfo.Properties
                .Where(p => typeof(ICollection).IsAssignableFrom(p.PropertyType));

            foreach (var property in properties)
            {
                // custom shouldSerialize returning true only if getter has at least one item
                property.ShouldSerialize = (_, val) => val is ICollection c && c.Count > 0;
            }
        }


        /// <summary>
        /// Only this set carries DefaultValueModifier, because ShouldSerialize affects writing
        /// alone; with no naming policy, names are written as declared.
        /// </summary>
        public JsonSerializerOptions WriteOptionsForRedis()
        {
            var options = new JsonSerializerOptions()
            {
                UnknownTypeHandling = JsonUnknownTypeHandling.JsonElement,
                Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
                PropertyNameCaseInsensitive = true,
                TypeInfoResolver = new PolymorphicTypeResolver(false)
                {
                    Modifiers =
                    {
                        (JsonTypeInfo typeInfo) => DefaultValueModifier(typeInfo),
                    },
                },
                Converters =
                {
                    new JsonStringEnumConverter(),
                    new ByteArrayConverter(),
                    new ObjectConverter()
                },
                DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
            };

            return options;
        }

        public JsonSerializerOptions ReadOptionsForRedis()
        {
            var options = new JsonSerializerOptions()
            {
                UnknownTypeHandling = JsonUnknownTypeHandling.JsonElement,
                Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
                PropertyNameCaseInsensitive = true,
                TypeInfoResolver = new PolymorphicTypeResolver(false),
                Converters =
                {
                    new JsonStringEnumConverter(),
                    new ByteArrayConverter(),
                    new ObjectConverter()
                },
                DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
            };

            return options;
        }

        /// <summary>
        /// Names follow ZenbetoUpperCaseNamingPolicy, members can also be matched by their declared
        /// name, and quoted numbers such as "5" are accepted.
        /// </summary>
        public JsonSerializerOptions ReadOptionsForConfiguration()
        {
            var options = new JsonSerializerOptions()
            {
                UnknownTypeHandling = JsonUnknownTypeHandling.JsonElement,
                Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
                PropertyNameCaseInsensitive = true,
                PropertyNamingPolicy = new ZenbetoUpperCaseNamingPolicy(),
                TypeInfoResolver = new PolymorphicTypeResolver(true)
                {
                    Modifiers =
                    {
                        (JsonTypeInfo typeInfo) => JsonAlternativeNameModifier(typeInfo)
                    },
                },
                Converters =
                {
                    new JsonStringEnumConverter(),
                    new ByteArrayConverter(),
                    new ObjectConverter()
                },
                NumberHandling = JsonNumberHandling.AllowReadingFromString,
                DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
            };

            return options;
        }

        /// <summary>
        /// Same naming and alias rules as ReadOptionsForConfiguration, but with indented output,
        /// ProconfigurationByteArrayConverter for byte arrays and no quoted-number reading, so "5"
        /// for a numeric member is rejected.
        /// </summary>
        public JsonSerializerOptions ReadSaveOptionsForConfiguration()
        {
            var options = new JsonSerializerOptions()
            {
                UnknownTypeHandling = JsonUnknownTypeHandling.JsonElement,
                Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
                PropertyNameCaseInsensitive = true,
                PropertyNamingPolicy = new ZenbetoUpperCaseNamingPolicy(),
                WriteIndented = true,
                TypeInfoResolver = new PolymorphicTypeResolver(true)
                {
                    Modifiers =
                    {
                        (JsonTypeInfo typeInfo) => JsonAlternativeNameModifier(typeInfo)
                    },
                },
                Converters =
                {
                    new JsonStringEnumConverter(),
                    new ProconfigurationByteArrayConverter(),
                    new ObjectConverter()
                },
                DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
            };

            return options;
        }

        /// <summary>
        /// Changes the caller's options in place, appending converters after any already
        /// registered; the first converter accepting a type wins, so earlier ones take precedence,
        /// and a second call registers these converters twice. Byte arrays keep the default Base64
        /// handling.
        /// </summary>
        public static void ReadWriteOptionsForWebApi(JsonSerializerOptions options)
        {
            options.UnknownTypeHandling = JsonUnknownTypeHandling.JsonElement;
            options.Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping;
            options.PropertyNameCaseInsensitive = true;
            options.TypeInfoResolver = new PolymorphicTypeResolver(false);
            options.Converters.Add(new JsonStringEnumConverter());
            options.Converters.Add(new ObjectConverter());
            options.Converters.Add(new ResultBaseConverterFactory());
            options.Converters.Add(new ProtoConverterFactory());
        }

        /// <summary>
        /// Differs from ReadWriteOptionsForWebApi only by the camel-case result converter factory
        /// and an added ByteArrayConverter.
        /// </summary>
        public static void ReadWriteOptionsForWebApiForTunnel(JsonSerializerOptions options)
        {
            options.UnknownTypeHandling = JsonUnknownTypeHandling.JsonElement;
            options.Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping;
            options.PropertyNameCaseInsensitive = true;
            options.TypeInfoResolver = new PolymorphicTypeResolver(false);
            options.Converters.Add(new JsonStringEnumConverter());
            options.Converters.Add(new ObjectConverter());
            options.Converters.Add(new ResultBaseConverterFactoryCamelCase());
            options.Converters.Add(new ProtoConverterFactory());
            options.Converters.Add(new ByteArrayConverter());
        }

        /// <summary>
        /// Returns the very instance it changed, so the call can be chained.
        /// </summary>
        public static JsonSerializerOptions OptionsForMassTransit(JsonSerializerOptions options)
        {
            options.UnknownTypeHandling = JsonUnknownTypeHandling.JsonElement;
            options.Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping;
            options.PropertyNameCaseInsensitive = true;
            options.TypeInfoResolver = new PolymorphicTypeResolver(false);
            options.Converters.Add(new JsonStringEnumConverter());
            options.Converters.Add(new ObjectConverter());

            return options;
        }

        public class ZenbetoUpperCaseNamingPolicy : JsonNamingPolicy
        {
            /// <summary>
            /// Lookup uses the default case-sensitive comparer, so only these exact spellings are
            /// exempt; without the map "IEEE" would become "iEEE".
            /// </summary>
            private Dictionary<string, string> renamedProperties = new Dictionary<string, string>() { { "IEEE", "IEEE" }, { "GWCode", "GWCode" }, { "FWVersion", "FWVersion" } };
            public override string ConvertName(string name)
            {
                // every other property use camel case
                if (renamedProperties.TryGetValue(name, out var nameForcedToChange))
                {
                    return nameForcedToChange;
                }

                // Lower-cases only the first character: "HubIdentifier" becomes "hubIdentifier"
                // and "URL" becomes "uRL"; an empty name throws because name[0] does not exist.
                return char.ToLower(name[0]) + name.Substring(1);
            }
        }
    }
}
