/*
 * Lets Json.NET read a SensorConfiguration as a concrete subclass, picked from the "Type" property
 * of the incoming JSON. The chosen instance is then filled from the same object. Writing turns the
 * value into a JObject with the caller's serializer.
 */
using Zenbeto.HappyHome20.ObjModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;

namespace sysComponents
{
    public class SensorConfigurationConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(SensorConfiguration);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            var obj = JObject.Load(reader);

            string type = obj["Type"]?.ToString();
            SensorConfiguration config;

            // Type is compared as text, so a numeric 1 and the string "1" both pick the
            // multi-channel class. A missing Type gives null and ends in the exception.
            switch (type)
            {
                case "1":
                    config = new MultipleChannelConfiguration();
                    break;
                case "0":
                    config = new SingleChannelConfiguration();
                    break;
                default:
                    throw new InvalidOperationException("Unknown type: " + type);
            }

            // Populate fills the instance created above instead of letting the serializer create
            // one, so this converter is not asked again for the same object.
            serializer.Populate(obj.CreateReader(), config);
            return config;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // The value becomes a JObject under the caller's serializer settings and is written
            // out unchanged.
            JObject
            .FromObject(value, serializer)
            .WriteTo(writer);
        }
    }
}
