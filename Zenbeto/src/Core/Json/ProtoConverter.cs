/*
 * Bridges protobuf messages into System.Text.Json. The factory claims every IMessage type and
 * gives each one a converter bound to that concrete type. Reading passes the raw JSON to the
 * protobuf JSON parser, while writing serializes the message through System.Text.Json with
 * camelCase names.
 */
using Google.Protobuf;
using System;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Zenbeto.Core.Json
{
    public class ProtoConverter : JsonConverter<IMessage>
    {
        private readonly Type _type;

        public ProtoConverter(Type type)
        {
            _type = type;
        }

        public override IMessage Read(
            ref Utf8JsonReader reader,
            System.Type typeToConvert,
                JsonSerializerOptions options)
        {
            using (JsonDocument document = JsonDocument.ParseValue(ref reader))
            {
                var obj = document.RootElement.GetRawText();
                // The instance exists only to supply its Descriptor, so _type needs a public
                // parameterless constructor.
                var result = (Activator.CreateInstance(_type) as IMessage);
                return JsonParser.Default.Parse(obj, result.Descriptor);
            }
        }

        public override void Write(
            Utf8JsonWriter writer,
            IMessage src,
            JsonSerializerOptions options)
        {
            var newOptions = new JsonSerializerOptions(options);
            newOptions.PropertyNamingPolicy = JsonNamingPolicy.CamelCase;
            // First throws if the options hold no ProtoConverterFactory. Removing it stops the
            // call below from coming back into this converter for the same type.
            var oldConverter = newOptions.Converters.OfType<ProtoConverterFactory>().First();
            newOptions.Converters.Remove(oldConverter);

            using (var doc = JsonSerializer.SerializeToDocument(src, _type, newOptions))
            {
                doc.WriteTo(writer);
            };
        }
    }

    public class ProtoConverterFactory : JsonConverterFactory
    {
        public override bool CanConvert(Type typeToConvert)
        {
            return (typeof(IMessage).IsAssignableFrom(typeToConvert));
        }

        public override JsonConverter CreateConverter(
            Type type,
            JsonSerializerOptions options)
        {
            return new ProtoConverter(type);
        }
    }

}
